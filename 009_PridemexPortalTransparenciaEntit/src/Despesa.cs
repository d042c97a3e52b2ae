using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// One commitment, settlement or payment row. TipoDespesa tells which stage it records.
    /// </summary>
    [Serializable()] 
    public class Despesa : IEntity
    {
        public int Id { get; set; }

        public EnumTipoDespesa TipoDespesa { get; set; }
        /// <summary>
        /// Código Empenho.
        /// </summary>
        public int CodigoEmpenho { get; set; }
        /// <summary>
        /// Código Empenho B.
        /// </summary>
        public int CodigoEmpenhoB { get; set; }
        /// <summary>
        /// Código Empenho Origem.
        /// </summary>
        public int CodigoEmpenhoOrigem { get; set; }
        /// <summary>
        /// Código Empenho B Origem.
        /// </summary>
        public int CodigoEmpenhoBOrigem { get; set; }

        /// <summary>
        /// Commitment number and its B part joined by a slash, for example 123 and 1 give "123/1".
        /// Zero values print as "0".
        /// </summary>
        public string EmpenhoPago
        {
            get
            {
                return this.CodigoEmpenho + "/" + this.CodigoEmpenhoB;
            }
        }
        /// <summary>
        /// Same format as EmpenhoPago, but for the originating commitment.
        /// </summary>
        public string EmpenhoPagoOrigem
        {
            get
            {
                return this.CodigoEmpenhoOrigem + "/" + this.CodigoEmpenhoBOrigem;
            }
        }

        /// <summary>
        /// Código de liquidação.
        /// </summary>
        public int CodigoLiquidacao { get; set; }
        public string CPFCNPJ { get; set; }
        public string NomeCredorFornecedor { get; set; }
        /// <summary>
        /// Names longer than 40 characters after trimming become the first 40 trimmed characters
        /// plus "...". Shorter names are returned untrimmed, and null stays null.
        /// </summary>
        public string NomeCredorFornecedorReduzido
        {
            get
            {
                if (!string.IsNullOrEmpty(this.NomeCredorFornecedor) 
                    && this.NomeCredorFornecedor.Trim().Length > 40)
                {
                    return this.NomeCredorFornecedor.Trim().Substring(0, 40) + "...";
                }
                else
                {
                    return this.NomeCredorFornecedor;
                }
            }
        }
        /// <summary>
        /// Descrição do histórico.
        /// </summary>
        public string DescricaoHistorico { get; set; }
        /// <summary>
        /// The length test uses the trimmed text, but the cut takes the first 40 characters of the
        /// untrimmed text.
        /// </summary>
        public string DescricaoHistoricoReduzida
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DescricaoHistorico)
                    && this.DescricaoHistorico.Trim().Length > 40)
                {
                    return this.DescricaoHistorico.Substring(0, 40) + "...";
                }
                else
                {
                    return this.DescricaoHistorico;
                }
            }
        }
        public string TipoModalidade { get; set; }
        public string Licitacao { get; set; }
        public int CodigoFornecedor { get; set; }
        public DateTime Data { get; set; }
        public string CodigoFuncao { get; set; }
        public string Funcao { get; set; }
        /// <summary>
        /// The three stage amounts are stored independently. Nothing here keeps them consistent
        /// with one another.
        /// </summary>
        public decimal ValorLiquidado { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorEmpenhado { get; set; }
        public EnumTipoEmpenho Tipo { get; set; }
        public string Instituicao { get; set; }
        public string EmpenhoTipo { get; set; }
        public string DescricaoProcesso { get; set; }
        /// <summary>
        /// Código da ficha.
        /// </summary>
        public int CodigoFicha { get; set; }
        /// <summary>
        /// Código do pedido.
        /// </summary>
        public int CodigoPedido { get; set; }
        /// <summary>
        /// Banco.
        /// </summary>
        public string Banco { get; set; }
        /// <summary>
        /// Número da agência.
        /// </summary>
        public string NumeroAgencia { get; set; }
        /// <summary>
        /// Dígito da agência.
        /// </summary>
        public string DigitoAgencia { get; set; }
        /// <summary>
        /// Número da conta.
        /// </summary>
        public string NumeroConta { get; set; }
        /// <summary>
        /// Dígito da conta.
        /// </summary>
        public string DigitoConta { get; set; }
        /// <summary>
        /// Endereço.
        /// </summary>
        public string Endereco { get; set; }
        /// <summary>
        /// Cidade.
        /// </summary>
        public string Cidade { get; set; }
        /// <summary>
        /// Bairro.
        /// </summary>
        public string Bairro { get; set; }
        /// <summary>
        /// UF.
        /// </summary>
        public string UF { get; set; }
        /// <summary>
        /// CEP.
        /// </summary>
        public string CEP { get; set; }
        /// <summary>
        /// Local de entraga.
        /// </summary>
        public string LocalEntrega { get; set; }
        /// <summary>
        /// Condição de pagamento.
        /// </summary>
        public string CondicaoPagamento { get; set; }
        /// <summary>
        /// Prazo de entraga.
        /// </summary>
        public string PrazoEntrega { get; set; }
        /// <summary>
        /// Validade.
        /// </summary>
        public string Validade { get; set; }
        /// <summary>
        /// Código da SubFunção.
        /// </summary>
        public int CodigoSubFuncao { get; set; }
        /// <summary>
        /// SubFunção.
        /// </summary>
        public string SubFuncao { get; set; }
        /// <summary>
        /// Código do programa.
        /// </summary>
        public int CodigoPrograma { get; set; }
        /// <summary>
        /// Programa.
        /// </summary>
        public string Programa { get; set; }
        /// <summary>
        /// Código do órgão.
        /// </summary>
        public int CodigoOrgao { get; set; }
        /// <summary>
        /// Órgão.
        /// </summary>
        public string NomeOrgao { get; set; }
        /// <summary>
        /// Budget unit and executing unit codes are strings, unlike most other codes here, which
        /// are int.
        /// </summary>
        public string CodigoUnidadeOrcamentaria { get; set; }
        public string DescricaoUnidadeOrcamentaria { get; set; }
        public string CodigoUnidadeExecutora { get; set; }
        public string DescricaoUnidadeExecutora { get; set; }
        /// <summary>
        /// Código da ação.
        /// </summary>
        public int CodigoAcao { get; set; }
        /// <summary>
        /// Ação.
        /// </summary>
        public string DescricaoAcao { get; set; }
        /// <summary>
        /// Código da categoria.
        /// </summary>
        public int CodigoCategoria { get; set; }
        /// <summary>
        /// Categoria.
        /// </summary>
        public string DescricaoCategoria { get; set; }
        public int CodigoDestinacaoRecurso { get; set; }
        public string DescricaoDestinacaoRecurso { get; set; }
        public string CodigoAtivoNaoFinanceiro { get; set; }
        public string DescricaoAtivoNaoFinanceiroReduzido {get; set; }
        public string CodigoPassivoNaoFinanceiro { get; set; }
        public string DescricaoPassivoNaoFinanceiroReduzido { get; set; }
        /// <summary>
        /// Saldo.
        /// </summary>
        public decimal Saldo { get; set; }
        /// <summary>
        /// Dotação Atual.
        /// </summary>
        public decimal DotacaoAtual { get; set; }
        /// <summary>
        /// Valor do Empenho Anterior.
        /// </summary>
        public decimal ValorEmpenhoAnterior { get; set; }
        /// <summary>
        /// Cota 1.
        /// </summary>
        public decimal Cota1 { get; set; }
        /// <summary>
        /// Cota 2.
        /// </summary>
        public decimal Cota2 { get; set; }
        /// <summary>
        /// Cota 3.
        /// </summary>
        public decimal Cota3 { get; set; }
        /// <summary>
        /// Cota 4.
        /// </summary>
        public decimal Cota4 { get; set; }
        /// <summary>
        /// Cota 5.
        /// </summary>
        public decimal Cota5 { get; set; }
        /// <summary>
        /// Cota 6.
        /// </summary>
        public decimal Cota6 { get; set; }
        /// <summary>
        /// Cota 7.
        /// </summary>
        public decimal Cota7 { get; set; }
        /// <summary>
        /// Cota 8.
        /// </summary>
        public decimal Cota8 { get; set; }
        /// <summary>
        /// Cota 9.
        /// </summary>
        public decimal Cota9 { get; set; }
        /// <summary>
        /// Cota 10.
        /// </summary>
        public decimal Cota10 { get; set; }
        /// <summary>
        /// Cota 11.
        /// </summary>
        public decimal Cota11 { get; set; }
        /// <summary>
        /// Cota 12.
        /// </summary>
        public decimal Cota12 { get; set; }
        public decimal ValorEmpenhadoGlobal { get; set; }
        public DateTime DataVencimento { get; set; }
        public string MascaraCategoriaEconomica { get; set; }
        public string MascaraDestinacaoRecurso { get; set; }

    }
}
