/*
 * Report-business contract for the general receita report, with Exercicio, Entidade, Movimentacao,
 * DataInicio and DataFim; the TipoReceita filter of ReceitaReportArgs has no property here.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IReceitaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
    {
        #region  properties

        int Exercicio { get; set; }
        int Entidade { get; set; }
        bool Movimentacao { get; set; }   
        DateTime DataInicio { get; set; }
        DateTime DataFim { get; set; }

        #endregion
    }
}
