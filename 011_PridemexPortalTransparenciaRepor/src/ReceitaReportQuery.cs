/*
 * Lists revenue rows for a report. It dispatches on the requested revenue type to one of four
 * business-service searches, then maps each result to a ReceitaModel with its ficha, code,
 * description and budgeted, assessed and collected amounts.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Model;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting query.
    /// </summary>
    public class ReceitaReportQuery : ReportQuery, IReceitaReportQuery
    {
        #region "Public Methods" 
        public IList<ReceitaModel> ListarReceitas(Args.ReceitaReportArgs args)
        {
            var receitaBus = IoC.TryResolve<IReceitaBusiness>();
            // Starts empty, so a TipoReceita that matches none of the four cases yields an empty
            // list rather than null.
            var list = new List<Receita>();
            switch (args.TipoReceita)
            {
                case EnumTipoReceita.Orcamentaria:
                    list = receitaBus.PesquisarReceitaOrcamentaria(args.Exercicio, args.TipoReceita, args.DataInicial, args.DataFinal, args.Entidade, args.Movimentacao).ToList();
                    break;

                case EnumTipoReceita.ExtraOrcamentaria:
                    list = receitaBus.PesquisarReceitaExtraOrcamentaria(args.Exercicio, args.TipoReceita, args.DataInicial, args.DataFinal, args.Entidade, args.Movimentacao).ToList();
                    break;

                case EnumTipoReceita.CreditoTributario:
                    // The tax-credit and active-debt searches take no TipoReceita argument, unlike
                    // the budgetary and extra-budgetary searches above.
                    list = receitaBus.PesquisarCreditoTributario(args.Exercicio, args.DataInicial, args.DataFinal, args.Entidade, args.Movimentacao).ToList();
                    break;

                case EnumTipoReceita.DividaAtiva:
                    list = receitaBus.PesquisarDividaAtiva(args.Exercicio, args.DataInicial, args.DataFinal, args.Entidade, args.Movimentacao).ToList();
                    break;
            }

            // The mapping is the same whichever search filled the list, with the description taken
            // from DescricaoFicha.
            return list.Select(x => new ReceitaModel
            {
                Ficha = x.Ficha,
                Codigo = x.Codigo,
                Descricao = x.DescricaoFicha,
                ValorOrcado = x.ValorOrcado,
                ValorLancado = x.ValorLancado,
                ValorArrecadado = x.ValorArrecadado
            }).ToList();
        }
        #endregion

    }
}
