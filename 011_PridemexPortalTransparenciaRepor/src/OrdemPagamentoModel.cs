/*
 * Holds the data for one printed ordem de pagamento. It mirrors the fields and combined labels of
 * the empenho model, and adds a second number pair (CodigoEmpenhoB and its origin), a Vencimento
 * date and a computed balance. The read-only properties recompute from the stored values on every
 * read. Tipo steers both the heading text and whether ValorOrdemPagamento is added to or
 * subtracted from SaldoCalculado, so it must be set before either is read.
 */
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    public class OrdemPagamentoModel
    {
        #region Propriedades

        public string Instituicao { get; set; }
        public DateTime Data { get; set; }
        public EnumTipoEmpenho Tipo { get; set; }
        public int CodigoEmpenho { get; set; }
        public int CodigoEmpenhoB { get; set; }
        public int CodigoEmpenhoOrigem { get; set; }
        public int CodigoEmpenhoBOrigem { get; set; }
        public string EmpenhoTipo { get; set; }
        public string Empenho
        {
            get
            {
                // An Anulacao cites the origin pair. For example, CodigoEmpenho 8,
                // CodigoEmpenhoOrigem 5 and CodigoEmpenhoBOrigem 2 give "ANULAÇÃO DE ORDEM DE
                // PAGAMENTO Nº 8 ( Ref O.P.: 5 / 2)". CodigoEmpenhoB does not appear in this
                // branch.
                if (this.Tipo == EnumTipoEmpenho.Anulacao)
                {
                    return string.Format("ANULAÇÃO DE ORDEM DE PAGAMENTO Nº {0} ( Ref O.P.: {1} / {2})", CodigoEmpenho, CodigoEmpenhoOrigem, CodigoEmpenhoBOrigem);
                }
                else
                    return string.Format("ORDEM DE PAGAMENTO Nº {0} / {1}", this.CodigoEmpenho, this.CodigoEmpenhoB);
            }
        }
        public string DescricaoProcesso { get; set; }

        public int CodigoFicha { get; set; }
        public int CodigoFornecedor { get; set; }
        public string NomeCredorFornecedor { get; set; }
        public string CredorFornecedor
        {
            get
            {
                // An int joined to a string, so a null name gives "0 - " or "12 - ", never null.
                return this.CodigoFornecedor + " - " + this.NomeCredorFornecedor;
            }
        }
        public string CPFCNPJ { get; set; }
        public string Banco { get; set; }
        public string NumeroAgencia { get; set; }
        public string DigitoAgencia { get; set; }
        public string Agencia
        {
            get
            {
                // Every space is removed after joining: "1234 - 5" becomes "1234-5", and a null
                // digit leaves "1234-".
                return (this.NumeroAgencia + " - " + this.DigitoAgencia).Replace(" ", string.Empty);
            }
        }
        public string NumeroConta { get; set; }
        public string DigitoConta { get; set; }
        public string Conta
        {
            get
            {
                // The same stripping as Agencia, applied to the account number and digit.
                return (this.NumeroConta + " - " + this.DigitoConta).Replace(" ", string.Empty);
            }
        }
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string EnderecoCompleto
        {
            get
            {
                // Null or empty parts are skipped and kept parts are trimmed. The " - " after the
                // city remains when UF is empty, and all four empty give an empty string.
                string value = string.Empty;

                if (!string.IsNullOrEmpty(this.Endereco))
                    value = value + this.Endereco.Trim() + " - ";

                if (!string.IsNullOrEmpty(this.Bairro))
                    value = value + this.Bairro.Trim() + " - ";

                if (!string.IsNullOrEmpty(this.Cidade))
                    value = value + this.Cidade.Trim() + " - ";

                if (!string.IsNullOrEmpty(this.UF))
                    value += this.UF.Trim();

                return value;
            }
        }
        public string CEP { get; set; }
        public string LocalEntrega { get; set; }
        public string TipoModalidade { get; set; }
        public string Licitacao { get; set; }
        public string LicitacaoModalidade
        {
            get
            {
                // There is no empty check, so missing parts still leave the separator, e.g. both
                // null give " - ".
                return this.TipoModalidade + " - " + this.Licitacao;
            }
        }
        public string CondicaoPagamento { get; set; }
        /// <summary>
        /// Vencimento is a DateTime value, so when unset it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime Vencimento { get; set; }
        public string PrazoEntrega { get; set; }
        public string Validade { get; set; }
        public string Funcao { get; set; }
        public string SubFuncao { get; set; }
        public string Programa { get; set; }

        public int CodigoOrgao { get; set; }
        public string NomeOrgao { get; set; }
        public string Orgao
        {
            get
            {
                // This and the code/description pairs below are rebuilt as code, " - ",
                // description on each read, and an unset int code shows as "0".
                return this.CodigoOrgao + " - " + this.NomeOrgao;
            }
        }

        public string CodigoUnidadeOrcamentaria { get; set; }
        public string DescricaoUnidadeOrcamentaria { get; set; }
        public string UnidadeOrcamentaria
        {
            get
            {
                return this.CodigoUnidadeOrcamentaria + " - " + this.DescricaoUnidadeOrcamentaria;
            }
        }

        public string CodigoUnidadeExecutora { get; set; }
        public string DescricaoUnidadeExecutora { get; set; }
        public string UnidadeExecutora
        {
            get
            {
                return this.CodigoUnidadeExecutora + " - " + this.DescricaoUnidadeExecutora;
            }
        }

        public int CodigoAcao { get; set; }
        public string DescricaoAcao { get; set; }
        public string Acao
        {
            get
            {
                return this.CodigoAcao + " - " + this.DescricaoAcao;
            }
        }
        public string CodigoCategoria { get; set; }
        public string DescricaoCategoria { get; set; }
        public string Categoria
        {
            get
            {
                return this.CodigoCategoria + " - " + this.DescricaoCategoria;
            }
        }

        public string CodigoDestinacaoRecurso { get; set; }
        public string DescricaoDestinacaoRecurso { get; set; }
        public string DestinacaoRecurso
        {
            get
            {
                return this.CodigoDestinacaoRecurso + " - " + this.DescricaoDestinacaoRecurso;
            }
        }

        public string CodigoAtivoNaoFinanceiro { get; set; }
        public string DescricaoAtivoNaoFinanceiroReduzido { get; set; }
        public string AtivoNaoFinanceiroReduzido
        {
            get
            {
                return this.CodigoAtivoNaoFinanceiro + " - " + this.DescricaoAtivoNaoFinanceiroReduzido;
            }
        }

        public string CodigoPassivoNaoFinanceiro { get; set; }
        public string DescricaoPassivoNaoFinanceiroReduzido { get; set; }
        public string PassivoNaoFinanceiroReduzido
        {
            get
            {
                return this.CodigoPassivoNaoFinanceiro + " - " + this.DescricaoPassivoNaoFinanceiroReduzido;
            }
        }

        public decimal EmpenhoGlobal { get; set; }
        public decimal OrdemPagamentoAnterior { get; set; }
        public decimal ValorOrdemPagamento { get; set; }
        public decimal SaldoCalculado
        {
            get
            {
                // A cancellation adds its amount back to the balance, and any other type subtracts
                // it. For example, EmpenhoGlobal 1000, OrdemPagamentoAnterior 300 and
                // ValorOrdemPagamento 200 give 500 normally and 900 for an Anulacao. Nothing
                // clamps the result, so it can be negative.
                if (this.Tipo == EnumTipoEmpenho.Anulacao)
                {
                    return this.EmpenhoGlobal - this.OrdemPagamentoAnterior + this.ValorOrdemPagamento;
                }
                else
                    return this.EmpenhoGlobal - this.OrdemPagamentoAnterior - this.ValorOrdemPagamento;
            }
        }

        /// <summary>
        /// Twelve quota amounts are stored one by one, and none of them enters SaldoCalculado.
        /// </summary>
        public decimal Cota1 { get; set; }
        public decimal Cota2 { get; set; }
        public decimal Cota3 { get; set; }
        public decimal Cota4 { get; set; }
        public decimal Cota5 { get; set; }
        public decimal Cota6 { get; set; }
        public decimal Cota7 { get; set; }
        public decimal Cota8 { get; set; }
        public decimal Cota9 { get; set; }
        public decimal Cota10 { get; set; }
        public decimal Cota11 { get; set; }
        public decimal Cota12 { get; set; }

        /// <summary>
        /// The related entities and the item list are plain references that stay null unless the
        /// caller assigns them.
        /// </summary>
        public Vinculo Vinculo { get; set; }
        public CentroCusto CentroCusto { get; set; }
        public IList<EmpenhoItem> Itens { get; set; }

        #endregion
    }
}
