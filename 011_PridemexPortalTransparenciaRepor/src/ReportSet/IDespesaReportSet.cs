/*
 * Report-set contract returning the Despesa report for DespesaReportArgs as a Stream.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IDespesaReportSet
    {
        Stream ObterRelDespesa(DespesaReportArgs args);
    }
}
