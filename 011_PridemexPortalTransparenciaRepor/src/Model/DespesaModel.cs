/*
 * Flat row for the Despesa report, returned as a list by IDespesaReportQuery; it pairs an
 * EnumTipoDespesa with string Empenho, CpfCnpj, CredorFornecedor, Descricao, ModLic and Licitacao
 * fields, an int Codigo, a Data date and a decimal Valor.
 */
using System;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Model
{
    /// <summary>
    /// Modelo com informações de despesa
    /// Utilizado no relatório de Despesa da Entidade
    /// </summary>
    public class DespesaModel
    {
        #region Properties

        public EnumTipoDespesa Tipo { get; set; }
        public string Empenho { get; set; }
        public int Codigo { get; set; }
        public DateTime Data { get; set; }
        public string CpfCnpj { get; set; }
        public string CredorFornecedor { get; set; }
        public string Descricao { get; set; }
        public string ModLic { get; set; }
        public string Licitacao { get; set; }
        public decimal Valor { get; set; }

        #endregion
    }
}
