using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the net-salary report grouped by position and returns it as a stream.
    /// </summary>
    public interface IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet
    {
        Stream ObterRelFolhaPagamentoCargoFuncaoSalarioLiquido(FolhaPagamentoCargoFuncaoReportArgs args);
    }
}
