/*
 * Query contract returning DiariaViagemAdiantamentoModel rows for
 * DiariaViagemAdiantamentoReportArgs; the same args type also feeds the Adiantamento and
 * DiariaViagem report sets.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IDiariaViagemAdiantamentoReportQuery : IReportQuery
    {
        IList<DiariaViagemAdiantamentoModel> ListarDiariaViagemAdiantamentos(DiariaViagemAdiantamentoReportArgs args);
    }
}
