/*
 * Report-business contract for the cargo-funcao salario report, declaring only Ano, Mes and
 * CodigoCargoFuncao on top of the shared report, result, builder and global-state interfaces.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoCargoFuncaoSalarioReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        int Ano { get; set; }
        int Mes { get; set; }
        int CodigoCargoFuncao { get; set; }
        

        #endregion
    }
}
