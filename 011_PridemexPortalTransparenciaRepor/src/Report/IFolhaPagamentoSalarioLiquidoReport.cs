/*
 * Report-business contract for the folha salario liquido report, with the same five filter
 * properties as the base, bruto and plain salario variants.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoSalarioLiquidoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
