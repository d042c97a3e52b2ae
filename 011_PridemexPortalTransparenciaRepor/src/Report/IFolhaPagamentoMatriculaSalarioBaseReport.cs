/*
 * Report-business contract for the matricula salario base report, with Ano, Mes, CodigoEstrutAdm,
 * DescricaoEstrutAdm and CodigoServidor, the same set as the other matricula reports.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoMatriculaSalarioBaseReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        int Ano { get; set; }
        int Mes { get; set; }
        int CodigoEstrutAdm { get; set; }
        string DescricaoEstrutAdm { get; set; }
        int CodigoServidor { get; set; }

        #endregion
    }
}
