/*
 * Report-business contract for the Contrato report; it carries the same five filters as
 * ContratoReportArgs, with the dates named DataInicio and DataFim instead of DataInicial and
 * DataFinal.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IContratoReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }
        int TipoContrato { get; set; } 
        string DescricaoTipoContrato { get; set; }
        int CodigoFornecedor { get; set; }

        #endregion
    }
}
