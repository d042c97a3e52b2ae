/*
 * Carries the data for one nota de liquidação printout as plain settable properties with no
 * derived values. Unlike the empenho and ordem de pagamento models, it keeps the organisational
 * and budget classifications as separate code and description strings, so any "code - description"
 * joining is left to whoever reads the model.
 */
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    public class NotaLiquidacaoModel
    {
        #region Propriedades

        /// <summary>
        /// Empenho is a plain int number here, not the formatted label of the other two models, and
        /// Ficha is a string rather than an int.
        /// </summary>
        public int Empenho { get; set; }
        public int CodigoLiquidacao { get; set; }
        public DateTime DataLiquidacao { get; set; }
        public DateTime DataVencimento { get; set; }
        public string Processo { get; set; }
        public string Ficha { get; set; }
        public string Interessado { get; set; }
        public string Validade { get; set; }
        public string Responsavel { get; set; }
        public string Nota { get; set; }
        public decimal ValorLiquidado { get; set; }

        /// <summary>
        /// Each classification is a pair of strings, including CodigoOrgao, which is an int in the
        /// other two models.
        /// </summary>
        public string CodigoOrgao { get; set; }
        public string DescricaoOrgao { get; set; }
        public string CodigoUnidadeOrcamentaria { get; set; }
        public string DescricaoUnidadeOrcamentaria { get; set; }
        public string CodigoUnidadeDespesa { get; set; }
        public string DescricaoUnidadeDespesa { get; set; }
        public string CodigoFuncionalProgramatica { get; set; }
        public string DescricaoFuncionalProgramatica { get; set; }
        public string CodigoProjAtivOper { get; set; }
        public string DescricaoProjAtivOper { get; set; }
        public string CodigoClassificacaoEconomica { get; set; }
        public string DescricaoClassificacaoEconomica { get; set; }
        public string CodigoDestinacaoRecurso { get; set; }
        public string DescricaoDestinacaoRecurso { get; set; }

        public string EspecificacaoDespesa { get; set; }
        /// <summary>
        /// Documentos stays null until it is assigned; the model neither creates nor checks the
        /// list.
        /// </summary>
        public IList<LiquidacaoDocumento> Documentos { get; set; }

        #endregion
    }
}
