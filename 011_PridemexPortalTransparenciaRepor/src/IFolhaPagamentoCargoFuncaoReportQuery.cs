/*
 * Query contract that maps FolhaPagamentoCargoFuncaoReportArgs, with its Ano, Mes and
 * CodigoCargoFuncao, to a list of FolhaPagamentoCargoFuncaoModel rows, extending IReportQuery.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IFolhaPagamentoCargoFuncaoReportQuery : IReportQuery
    {
        IList<FolhaPagamentoCargoFuncaoModel> ListarFolhaPagamentoCargoFuncaos(FolhaPagamentoCargoFuncaoReportArgs args);
    }
}
