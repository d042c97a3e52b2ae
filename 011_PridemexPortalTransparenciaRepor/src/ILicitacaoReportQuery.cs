/*
 * Query contract returning LicitacaoModel rows for the date range, Modalidade, Status and
 * CodigoFornecedor filters in LicitacaoReportArgs.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;

namespace Pridemex.PortalTransparencia.Report
{
    public interface ILicitacaoReportQuery : IReportQuery
    {
        IList<LicitacaoModel> ListarLicitacaos(LicitacaoReportArgs args);
    }
}
