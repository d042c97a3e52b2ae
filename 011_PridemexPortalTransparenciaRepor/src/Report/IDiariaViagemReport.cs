/*
 * Report-business contract for the DiariaViagem report with a DataInicio to DataFim range and an
 * EnumDiariaViagemAdiantamento Tipo; unlike DiariaViagemAdiantamentoReportArgs it has no
 * StatusAdiantamento or CodigoFornecedor.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IDiariaViagemReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }
        EnumDiariaViagemAdiantamento Tipo { get; set; }

        #endregion
    }
}
