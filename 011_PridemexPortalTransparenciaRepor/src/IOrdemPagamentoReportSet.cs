/*
 * Report-set contract returning the OrdemPagamento report for the given args as a Stream.
 */
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    public interface IOrdemPagamentoReportSet
    {
        Stream ObterRelatorioOrdemPagamento(OrdemPagamentoReportArgs args);
    }
}
