using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Payment order layout printing; the report set calls Print with the query rows.
    /// </summary>
    public interface IOrdemPagamentoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
    }
}
