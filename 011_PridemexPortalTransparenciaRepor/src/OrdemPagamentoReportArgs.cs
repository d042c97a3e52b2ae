/*
 * Repeats NotaEmpenhoReportArgs property for property and adds CodigoEmpenhoB, deriving from
 * ReportArgs directly with plain auto-properties.
 */
using System;
using Pridemex.Foundation.Core;
namespace Pridemex.PortalTransparencia.Report
{
    public class OrdemPagamentoReportArgs : ReportArgs
    {
        public int Entidade { get; set; }
        public int Exercicio { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int CodigoEmpenho { get; set; }
        /// <summary>
        /// Set separately from CodigoEmpenho, since nothing here links or orders the two values.
        /// </summary>
        public int CodigoEmpenhoB { get; set; }

    }
}
