using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the base-salary payroll report and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoSalarioBaseReportSet
    {
        Stream ObterRelFolhaPagamentoSalarioBase(FolhaPagamentoReportArgs args);
    }
}
