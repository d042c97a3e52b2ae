/*
 * Report-business contract for the folha report, holding the same Ano, Mes, CodigoEstrutAdm,
 * DescricaoEstrutAdm and CodigoServidor properties as every matricula and salario variant.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
