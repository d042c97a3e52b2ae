/*
 * Report-set contract returning the Adiantamento report as a Stream, built from
 * DiariaViagemAdiantamentoReportArgs.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IAdiantamentoReportSet
    {
        Stream ObterRelAdiantamento(DiariaViagemAdiantamentoReportArgs args);
    }
}
