using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the overdue tax debt revenue report and returns it as a stream.
    /// </summary>
    public interface IReceitaDividaAtivaReportSet
    {
        Stream ObterRelReceitaDividaAtiva(ReceitaReportArgs args);
    }
}
