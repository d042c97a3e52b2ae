/*
 * Flat row for the Convenio report returned by IConvenioReportQuery: Ano and Numero,
 * DataAssinatura and DataVencimento dates, the NomeFornecedor text and a decimal ValorTotal.
 */
using System;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Model
{
    public class ConvenioModel
    {
        #region Properties

        public int Ano { get; set; }
        public string Numero { get; set; }
        public DateTime DataAssinatura { get; set; }
        public string NomeFornecedor { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorTotal { get; set; }

        #endregion
    }
}
