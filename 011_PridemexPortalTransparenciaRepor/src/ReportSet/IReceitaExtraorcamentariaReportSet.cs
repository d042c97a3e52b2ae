using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the extra-budgetary revenue report and returns it as a stream.
    /// </summary>
    public interface IReceitaExtraorcamentariaReportSet
    {
        Stream ObterRelReceitaExtraorcamentaria(ReceitaReportArgs args);
    }
}
