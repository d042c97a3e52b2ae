using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the budget revenue report and returns it as a stream.
    /// </summary>
    public interface IReceitaReportSet
    {
        Stream ObterRelReceita(ReceitaReportArgs args);
    }
}
