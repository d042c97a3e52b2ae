/*
 * Repeats NotaEmpenhoReportArgs property for property and adds CodigoLiquidacao, deriving from
 * ReportArgs directly rather than from that class.
 */
using System;
using Pridemex.Foundation.Core;
namespace Pridemex.PortalTransparencia.Report
{
    public class NotaLiquidacaoReportArgs : ReportArgs
    {
        public int Entidade { get; set; }
        public int Exercicio { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int CodigoEmpenho { get; set; }
        public int CodigoLiquidacao { get; set; }
    }
}
