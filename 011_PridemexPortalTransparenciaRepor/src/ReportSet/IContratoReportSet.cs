/*
 * Report-set contract returning the Contrato report for ContratoReportArgs as a Stream.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IContratoReportSet
    {
        Stream ObterRelContrato(ContratoReportArgs args);
    }
}
