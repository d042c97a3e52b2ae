/*
 * Builds the audit report data for one user and date range: the log repository is resolved from
 * the IoC container, asked for the log entries matching NomUsuario, DataInicial and DataFinal, and
 * those entries are wrapped together with the same filter values in one AuditoriaModel.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public class AuditoriaReportQuery : ReportQuery, IAuditoriaReportQuery
    {
        public IList<AuditoriaModel> ListarPorUsuarioEData(AuditoriaReportArgs args)
        {
            var repository = IoC.TryResolve<ILogRepository>();
            var model = new AuditoriaModel
            {
                NomUsuario = args.NomUsuario,
                DataInicial = args.DataInicial,
                DataFinal = args.DataFinal,
                Log = repository.ListarPorUsuarioEData(args.NomUsuario, args.DataInicial, args.DataFinal)
            };
            // The result is always a list holding exactly one model, which carries both the filter
            // values and every matching log entry.
            return new List<AuditoriaModel> { model};
        }
    }
}
