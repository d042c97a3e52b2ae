/*
 * Report-set contract returning the Convenio report for ConvenioReportArgs as a Stream.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IConvenioReportSet
    {
        Stream ObterRelConvenio(ConvenioReportArgs args);
    }
}
