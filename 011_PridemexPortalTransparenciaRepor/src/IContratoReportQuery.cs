/*
 * Query contract returning a list of ContratoModel rows for the filters in ContratoReportArgs, on
 * top of IReportQuery.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IContratoReportQuery : IReportQuery
    {
        IList<ContratoModel> ListarContratos(ContratoReportArgs args);
    }
}
