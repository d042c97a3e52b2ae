/*
 * Report-business contract for the Licitacao report with a DataInicio to DataFim range, an
 * EnumModalidade and an EnumStatusLicitacao; unlike LicitacaoReportArgs it has no
 * CodigoFornecedor.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface ILicitacaoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }
        EnumModalidade Modalidade { get; set; }
        EnumStatusLicitacao Status { get; set; }

        #endregion
    }
}
