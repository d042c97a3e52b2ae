using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the payroll report with every salary column and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoSalarioReportSet
    {
        Stream ObterRelFolhaPagamentoSalario(FolhaPagamentoReportArgs args);
    }
}
