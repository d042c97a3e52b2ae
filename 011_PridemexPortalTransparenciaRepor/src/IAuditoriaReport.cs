using System.IO;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// User audit log report: prints the log entries of one user and date range.
    /// </summary>
    public interface IAuditoriaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        /// <summary>
        /// Null when the user has no log entry in the range.
        /// </summary>
        Stream Imprimir(AuditoriaReportArgs args);
    }
}
