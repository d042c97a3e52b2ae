/*
 * Query contract returning ConvenioModel rows for the filters in ConvenioReportArgs, extending
 * IReportQuery like the other query interfaces.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IConvenioReportQuery : IReportQuery
    {
        IList<ConvenioModel> ListarConvenios(ConvenioReportArgs args);
    }
}
