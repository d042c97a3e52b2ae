using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    /// <summary>
    /// Builds the tender report and returns it as a stream.
    /// </summary>
    public interface ILicitacaoReportSet
    {
        Stream ObterRelLicitacao(LicitacaoReportArgs args);
    }
}
