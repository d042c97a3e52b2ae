using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the payroll report of one employee, in the salary view the args ask for.
    /// </summary>
    public interface IFolhaPagamentoMatriculaReportSet
    {
        Stream ObterRelFolhaPagamentoMatricula(FolhaPagamentoReportArgs args);
    }
}
