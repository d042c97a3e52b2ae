using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the payroll report by employee and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoReportSet
    {
        Stream ObterRelFolhaPagamento(FolhaPagamentoReportArgs args);
    }
}
