using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Commitment note layout printing; the report set calls Print with the query rows.
    /// </summary>
    public interface INotaEmpenhoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
    }
}
