/*
 * Report-business contract for the cargo-funcao salario base report, holding the Ano, Mes and
 * CodigoCargoFuncao filters also found in FolhaPagamentoCargoFuncaoReportArgs.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoCargoFuncaoSalarioBaseReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        int Ano { get; set; }
        int Mes { get; set; }
        int CodigoCargoFuncao { get; set; }
        

        #endregion
    }
}
