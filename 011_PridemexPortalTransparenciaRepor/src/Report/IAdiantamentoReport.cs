/*
 * Report-business contract for the Adiantamento report, adding only a DataInicio to DataFim range
 * to the shared result, builder and global-state interfaces.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IAdiantamentoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }

        #endregion
    }
}
