/*
 * Query contract mapping NotaEmpenhoReportArgs to a list of NotaEmpenhoModel rows through
 * ListarInventarioEstoque.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    public interface INotaEmpenhoReportQuery : IReportQuery
    {
        IList<NotaEmpenhoModel> ListarInventarioEstoque(NotaEmpenhoReportArgs args);
    }
}
