/*
 * Report-set contract returning the NotaEmpenho report for the given args as a Stream.
 */
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    public interface INotaEmpenhoReportSet
    {
        Stream ObterRelatorioNotaEmpenho(NotaEmpenhoReportArgs args);
    }
}
