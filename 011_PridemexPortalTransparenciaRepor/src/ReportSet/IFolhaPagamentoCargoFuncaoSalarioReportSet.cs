using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the salary report grouped by position and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoCargoFuncaoSalarioReportSet
    {
        Stream ObterRelFolhaPagamentoCargoFuncaoSalario(FolhaPagamentoCargoFuncaoReportArgs args);
    }
}
