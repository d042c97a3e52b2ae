using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the net-salary payroll report and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoSalarioLiquidoReportSet
    {
        Stream ObterRelFolhaPagamentoSalarioLiquido(FolhaPagamentoReportArgs args);
    }
}
