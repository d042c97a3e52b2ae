/*
 * Report-set contract returning the DiariaViagem report as a Stream, from the same args type the
 * Adiantamento report set uses.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IDiariaViagemReportSet
    {
        Stream ObterRelDiariaViagem(DiariaViagemAdiantamentoReportArgs args);
    }
}
