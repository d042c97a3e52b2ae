/*
 * Report-set contract returning the cargo-funcao salario base report as a Stream, driven by the
 * Ano, Mes and CodigoCargoFuncao in FolhaPagamentoCargoFuncaoReportArgs.
 */
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public interface IFolhaPagamentoCargoFuncaoSalarioBaseReportSet
    {
        Stream ObterRelFolhaPagamentoCargoFuncaoSalarioBase(FolhaPagamentoCargoFuncaoReportArgs args);
    }
}
