/*
 * Report-business contract for the Despesa report, exposing the same eight filters as
 * DespesaReportArgs, with DataInicio and DataFim in place of DataInicial and DataFinal, on top of
 * the shared report, result, builder and global-state interfaces.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IDespesaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties
        EnumTipoDespesa TipoDespesa { get; set; }
        int Entidade { get; set; }
        int CodigoFornecedor { get; set; }
        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }
        EnumTipoFicha Tipo { get; set; }
        EnumFiltroDespesa Filtro { get; set; }
        int CodigoFiltro { get; set; }
        
        #endregion
    }
}
