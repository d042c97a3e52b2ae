/*
 * Query contract that maps the DespesaReportArgs filters to a list of DespesaModel rows, extending
 * IReportQuery.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IDespesaReportQuery : IReportQuery
    {
        IList<DespesaModel> ListarDespesas(DespesaReportArgs args);
    }
}
