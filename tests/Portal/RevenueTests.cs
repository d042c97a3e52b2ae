/*
 * Checks ReceitaBusiness against one shared repository. A final true argument drops revenue rows
 * with no value. Budget and extra-budget searches for 2011 go to the Antigo queries, which take
 * only the end date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.PortalTransparencia.Business;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Xunit;

namespace Pridemex.Tests.Portal
{
    public class RevenueTests
    {
        private static readonly DateTime Inicio = new DateTime(2015, 1, 1);
        private static readonly DateTime Fim = new DateTime(2015, 6, 30);

        /// <summary>
        /// One blank row and three rows that each hold a nonzero value; row 4 has ValorMes equal to
        /// ValorCancelado, 30 each, plus ValorOrcado 7.
        /// </summary>
        private static IList<Receita> Linhas()
        {
            return new List<Receita>
            {
                new Receita(),
                new Receita { ValorMes = 100, ValorCancelado = 20 },
                new Receita { ValorLancado = 5 },
                new Receita { ValorMes = 30, ValorCancelado = 30, ValorOrcado = 7 }
            };
        }

        [Fact]
        public void MovementKeepsOnlyRowsWithAValue()
        {
            var rep = new Fake();
            foreach (var metodo in new[] { "PesquisarReceitaOrcamentaria", "PesquisarReceitaExtraOrcamentaria", "PesquisarCreditoTributario", "PesquisarDividaAtiva" })
                rep.On(metodo, a => Linhas());
            var business = new ReceitaBusiness(rep.As<IReceitaRepository>());

            // With true, only the blank row is dropped, leaving 3 of 4.
            Assert.Equal(3, business.PesquisarReceitaOrcamentaria(2015, EnumTipoReceita.Orcamentaria, Inicio, Fim, 1, true).Count);
            Assert.Equal(3, business.PesquisarReceitaExtraOrcamentaria(2015, EnumTipoReceita.ExtraOrcamentaria, Inicio, Fim, 1, true).Count);
            Assert.Equal(3, business.PesquisarCreditoTributario(2015, Inicio, Fim, 1, true).Count);
            Assert.Equal(3, business.PesquisarDividaAtiva(2015, Inicio, Fim, 1, true).Count);
            // Leaving the argument out or passing null returns all 4 rows.
            Assert.Equal(4, business.PesquisarReceitaOrcamentaria(2015, EnumTipoReceita.Orcamentaria, Inicio, Fim, 1).Count);
            Assert.Equal(4, business.PesquisarDividaAtiva(2015, Inicio, Fim, 1, null).Count);
        }

        [Fact]
        public void PeriodsUpTo2011UseTheLegacyQueryBoundedByTheEndDate()
        {
            var rep = new Fake();
            var business = new ReceitaBusiness(rep.As<IReceitaRepository>());

            business.PesquisarReceitaOrcamentaria(2012, EnumTipoReceita.Orcamentaria, new DateTime(2012, 1, 1), new DateTime(2012, 3, 31), 2);
            business.PesquisarReceitaOrcamentaria(2011, EnumTipoReceita.Orcamentaria, new DateTime(2011, 1, 1), new DateTime(2011, 3, 31), 2);
            business.PesquisarReceitaExtraOrcamentaria(2011, EnumTipoReceita.ExtraOrcamentaria, new DateTime(2011, 2, 1), new DateTime(2011, 4, 30), 2);
            // The tax credit search for 2010 still uses the regular query, so the switch applies
            // only to the two revenue searches checked here.
            business.PesquisarCreditoTributario(2010, new DateTime(2010, 1, 1), new DateTime(2010, 12, 31), 2);

            Assert.Equal(new[] { "PesquisarReceitaOrcamentaria", "PesquisarReceitaOrcamentariaAntigo", "PesquisarReceitaExtraOrcamentariaAntigo", "PesquisarCreditoTributario" },
                rep.Calls.Select(x => x.Item1));
            Assert.Equal(new object[] { 2012, new DateTime(2012, 1, 1), new DateTime(2012, 3, 31), 2 }, rep.Calls[0].Item2);
            // The Antigo query drops the start date: it gets 2011, 31/03/2011 and entity 2, while
            // 2012 got all four arguments.
            Assert.Equal(new object[] { 2011, new DateTime(2011, 3, 31), 2 }, rep.Calls[1].Item2);
            Assert.Equal(new object[] { 2011, new DateTime(2011, 4, 30), 2 }, rep.Calls[2].Item2);
        }
    }
}
