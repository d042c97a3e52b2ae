/*
 * Report-business contract for the Convenio report, holding the same six filter values as
 * ConvenioReportArgs but with the dates named DataInicio and DataFim, alongside the shared result,
 * builder and global-state interfaces.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IConvenioReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        int Exercicio { get; set; }
        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }
        int TipoConvenio { get; set; } 
        string DescricaoTipoConvenio { get; set; }
        int CodigoFornecedor { get; set; }

        #endregion
    }
}
