/*
 * Query contract returning ReceitaModel rows for the Receita filters, including the Movimentacao
 * flag, held in ReceitaReportArgs.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IReceitaReportQuery : IReportQuery
    {
        IList<ReceitaModel> ListarReceitas(ReceitaReportArgs args);
    }
}
