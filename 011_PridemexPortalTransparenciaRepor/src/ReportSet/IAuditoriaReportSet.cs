/*
 * Report-set contract returning the Auditoria report as a Stream; unlike the other report-set
 * interfaces alongside it, it also extends IReportSet and IResultBag<Result>.
 */
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Report;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IAuditoriaReportSet : IReportSet, IResultBag<Result>
    {
        Stream ObterRelatorioAuditoria(AuditoriaReportArgs args);
    }
}
