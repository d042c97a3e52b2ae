/*
 * Report-set contract returning the NotaLiquidacao report for the given args as a Stream.
 */
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    public interface INotaLiquidacaoReportSet
    {
        Stream ObterRelatorioNotaLiquidacao(NotaLiquidacaoReportArgs args);
    }
}
