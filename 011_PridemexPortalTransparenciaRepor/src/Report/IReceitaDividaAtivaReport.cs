/*
 * Report-business contract for the receita divida ativa report; it repeats ReceitaReportArgs minus
 * TipoReceita, naming the dates DataInicio and DataFim.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IReceitaDividaAtivaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
