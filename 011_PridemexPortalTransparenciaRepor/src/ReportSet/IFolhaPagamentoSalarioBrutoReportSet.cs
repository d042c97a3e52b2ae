using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the gross-salary payroll report and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoSalarioBrutoReportSet
    {
        Stream ObterRelFolhaPagamentoSalarioBruto(FolhaPagamentoReportArgs args);
    }
}
