/*
 * Query contract that turns AuditoriaReportArgs into a list of AuditoriaModel rows, extending the
 * shared IReportQuery base.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IAuditoriaReportQuery : IReportQuery
    {
        IList<AuditoriaModel> ListarPorUsuarioEData(AuditoriaReportArgs args);
    }
}
