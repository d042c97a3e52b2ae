namespace Pridemex.Request.Web.UI.rpt
{
    /// <summary>
    /// Classe que representa um informe de rendimento para leiaute de pagina web.
    /// </summary>
    public class InformeRendimento
    {
        /// <summary>
        /// Total de rendimentos tributáveis.
        /// </summary>
        public string TotalRendimentos { get; set; }

        /// <summary>
        /// Contribuição Previdenciária Oficial e Complementar.
        /// </summary>
        public string ContribuicaoPrevidenciariaOficial { get; set; }

        /// <summary>
        /// Fundo de Aposentadoria Programada Individual (Fapi).
        /// </summary>
        public string FAPI { get; set; }

        /// <summary>
        /// Pensão Alimentícia.
        /// </summary>
        public string Pensao { get; set; }

        /// <summary>
        /// Imposto de Renda Retido na Fonte (IRRF).
        /// </summary>
        public string IRRetido { get; set; }

        /// <summary>
        /// Salário Família. 
        /// </summary>
        public string SalFamilia { get; set; }

        /// <summary>Aposentado/Pensionista com mais de 65 anos.</summary>
        public string Aposentado65Anos { get; set; }
        
        /// <summary>
        /// Diárias e ajudas de custo.
        /// </summary>
        public string DiariasAjudaCusto { get; set; }

        /// <summary>
        /// Molestia grave.
        /// </summary>
        public string MolestiaGrave { get; set; }

        /// <summary>
        /// Rendimentos de lucros e distribuição de lucros.
        /// </summary>
        public string RendLucroDistr { get; set; }

        /// <summary>
        /// Indenização.
        /// </summary>
        public string Indenizacoes { get; set; }

        /// <summary>
        /// Outros rendimentos isentos.
        /// </summary>
        public string OutrosIsentos { get; set; }

        /// <summary>13º Salário.</summary>
        public string DecimoTerceiro { get; set; }

        /// <summary>13º Salário - IRRF.</summary>
        public string DecimoTerceiroIrrf { get; set; }
    }
}
