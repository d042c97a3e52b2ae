/*
 * Holds three integers and a DateTime pair as settable auto-properties on a ReportArgs subclass,
 * with no validation.
 */
using System;
using Pridemex.Foundation.Core;
namespace Pridemex.PortalTransparencia.Report
{
    public class NotaEmpenhoReportArgs : ReportArgs
    {
        /// <summary>
        /// Integers read as 0 and dates as DateTime.MinValue until a caller sets them.
        /// </summary>
        public int Entidade { get; set; }
        public int Exercicio { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int CodigoEmpenho { get; set; }
    }
}
