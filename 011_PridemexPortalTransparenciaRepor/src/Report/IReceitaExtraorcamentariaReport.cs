/*
 * Report-business contract for the receita extraorcamentaria report, sharing its Exercicio,
 * Entidade, Movimentacao and date-range properties with the credito tributario, divida ativa and
 * general receita contracts.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IReceitaExtraorcamentariaReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
