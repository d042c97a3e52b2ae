/*
 * Report-business contract for the folha matricula report, taking five of the six
 * FolhaPagamentoReportArgs filters; TipoExibicaoSalario has no counterpart property here.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IFolhaPagamentoMatriculaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
