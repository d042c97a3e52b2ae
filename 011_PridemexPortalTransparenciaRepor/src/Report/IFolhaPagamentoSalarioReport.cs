/*
 * Report-business contract for the folha salario report; Ano, Mes, CodigoEstrutAdm,
 * DescricaoEstrutAdm and CodigoServidor are its only declared members beyond the inherited
 * interfaces.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoSalarioReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
