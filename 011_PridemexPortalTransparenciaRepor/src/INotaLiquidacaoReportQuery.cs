/*
 * Query contract whose ObterDadosLiquidacao maps NotaLiquidacaoReportArgs to a list of
 * NotaLiquidacaoModel rows.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    public interface INotaLiquidacaoReportQuery : IReportQuery
    {
        IList<NotaLiquidacaoModel> ObterDadosLiquidacao(NotaLiquidacaoReportArgs args);
    }
}
