/*
 * Query contract mapping OrdemPagamentoReportArgs to a list of OrdemPagamentoModel rows through
 * ListarInventarioEstoque.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;


namespace Pridemex.PortalTransparencia.Report
{
    public interface IOrdemPagamentoReportQuery : IReportQuery
    {
        IList<OrdemPagamentoModel> ListarInventarioEstoque(OrdemPagamentoReportArgs args);
    }
}
