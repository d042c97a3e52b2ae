using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Settlement note layout printing; the report set calls Print with the query rows.
    /// </summary>
    public interface INotaLiquidacaoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
    }
}
