/*
 * Report-business contract for the receita credito tributario report, holding Exercicio, Entidade,
 * a Movimentacao flag and a DataInicio to DataFim range on the shared interfaces.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public interface IReceitaCreditoTributarioReport : IReportBusiness, IReporting, IBusiness, IResultBag<Result>, IBuilderResult, IGlobalBag, IGlobalBag<GlobalState>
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
