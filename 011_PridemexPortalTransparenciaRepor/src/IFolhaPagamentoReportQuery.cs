/*
 * Query contract that maps FolhaPagamentoReportArgs, filtered by Ano, Mes, CodigoEstrutAdm and
 * CodigoServidor, to a list of FolhaPagamentoModel rows.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IFolhaPagamentoReportQuery : IReportQuery
    {
        IList<FolhaPagamentoModel> ListarFolhaPagamentos(FolhaPagamentoReportArgs args);
    }
}
