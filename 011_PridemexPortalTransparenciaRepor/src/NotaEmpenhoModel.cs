/*
 * Holds the data for one printed nota de empenho and derives the display strings that its layout
 * shows. A caller fills the stored properties. The read-only properties rebuild their text from
 * those values on every read, so changing a code or description changes the combined label at
 * once. Most combined labels join a code and a description with " - ". Empenho changes its wording
 * on Tipo, and the bank and address labels strip or skip parts. No property validates input, and a
 * null string concatenates as empty text.
 */
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    public class NotaEmpenhoModel
    {
        #region Propriedades

        public string Instituicao { get; set; }
        public DateTime Data { get; set; }
        public EnumTipoEmpenho Tipo { get; set; }
        public int CodigoEmpenho { get; set; }
        public int CodigoEmpenhoOrigem { get; set; }
        public string EmpenhoTipo { get; set; }
        public string Empenho
        {
            get
            {
                // An Anulacao names the cancelled note and its origin. For example, CodigoEmpenho
                // 57 and CodigoEmpenhoOrigem 40 give "ANULAÇÃO PARCIAL/TOTAL N° 57 (Ref.: 40)".
                // EmpenhoTipo and CodigoPedido are ignored on this branch.
                if (this.Tipo == EnumTipoEmpenho.Anulacao)
                {
                    return string.Format("ANULAÇÃO PARCIAL/TOTAL N° {0} (Ref.: {1})", this.CodigoEmpenho, this.CodigoEmpenhoOrigem);
                }
                else
                {
                    // Any other Tipo puts EmpenhoTipo into the wording, e.g. EmpenhoTipo "A" and
                    // CodigoEmpenho 57 give "NOTA DE EMPENHO A N° 57".
                    string nEmpenho = string.Format("NOTA DE EMPENHO {0} N° {1}", this.EmpenhoTipo, this.CodigoEmpenho);
                    // The order number is added only when CodigoPedido is positive, so 0, the int
                    // default when unset, leaves it out. CodigoPedido 12 adds " PEDIDO N° 12".
                    if (this.CodigoPedido > 0)
                        nEmpenho += string.Format(" PEDIDO N° {0}", this.CodigoPedido);

                    return nEmpenho;
                }
            }
        }
        public string DescricaoProcesso { get; set; }

        public int CodigoFicha { get; set; }
        public int CodigoPedido { get; set; }
        public int CodigoFornecedor { get; set; }
        public string NomeCredorFornecedor { get; set; }
        public string CredorFornecedor
        {
            get
            {
                // This is int plus string concatenation, so CodigoFornecedor 0 with a null name
                // yields "0 - ", never null.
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
                // Every space is removed after joining, so "1234 - 5" becomes "1234-5". Spaces
                // inside the stored parts go as well, and a null digit leaves "1234-".
                return (this.NumeroAgencia + " - " + this.DigitoAgencia).Replace(" ", string.Empty);
            }
        }
        public string NumeroConta { get; set; }
        public string DigitoConta { get; set; }
        public string Conta
        {
            get
            {
                // The account follows the same rule as Agencia: "98765 - 0" becomes "98765-0".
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
                // Null or empty parts are skipped. Each kept part is trimmed and followed by " -
                // ", except UF. For example, Endereco "Rua A ", Bairro empty, Cidade "B" and UF
                // "SP" give "Rua A - B - SP". With UF empty, the " - " after the city stays. A
                // part made only of spaces passes the check and adds just " - ", and all four
                // empty give an empty string.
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
                // There is no empty check here, so when both parts are null the result is still "
                // - ".
                return this.TipoModalidade + " - " + this.Licitacao;
            }
        }
        public string CondicaoPagamento { get; set; }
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
                // Like each code/description pair below, this is rebuilt as code, " - ",
                // description on every read, and an unset CodigoOrgao shows as "0 - ".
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

        /// <summary>
        /// These amounts are stored as given. Saldo is set by the caller, unlike the computed
        /// SaldoCalculado of the payment-order model.
        /// </summary>
        public decimal DotacaoAtual { get; set; }
        public decimal ValorEmpenhoAnterior { get; set; }
        public decimal ValorEmpenhado { get; set; }
        public decimal ValorEmpenhadoGlobal { get; set; }
        public decimal Saldo { get; set; }

        /// <summary>
        /// Twelve separate quota amounts are filled one by one; nothing here sums or checks them.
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
        /// The related entities and the item list are held as references, and each stays null
        /// unless the caller assigns it.
        /// </summary>
        public Vinculo Vinculo { get; set; }
        public CentroCusto CentroCusto { get; set; }
        public IList<EmpenhoItem> Itens { get; set; }
       
        #endregion
    }
}
