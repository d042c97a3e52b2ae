using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the tax credit revenue report and returns it as a stream.
    /// </summary>
    public interface IReceitaCreditoTributarioReportSet
    {
        Stream ObterRelReceitaCreditoTributario(ReceitaReportArgs args);
    }
}
