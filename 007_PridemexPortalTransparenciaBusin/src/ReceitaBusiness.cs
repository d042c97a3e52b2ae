/*
 * Revenue queries for the transparency portal, each a thin layer over the revenue repository. The
 * budgetary and extra-budgetary searches choose a current or an older repository query by the
 * start date's year. The tax-credit and active-debt searches each have a single query. All four
 * can then drop rows that show no movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.PortalTransparencia.Business
{
    public class ReceitaBusiness : BaseBusiness, IReceitaBusiness
    {
        #region Atributos

        private readonly IReceitaRepository _repReceita;

        #endregion

        #region Constructor

        public ReceitaBusiness(IReceitaRepository repReceita)
        {
            _repReceita = repReceita;
        }

        #endregion

        #region Métodos Públicos

        public Receita Obter(int id)
        {
            return _repReceita.Obter(id);
        }

        public IList<Receita> Listar()
        {
            return _repReceita.Listar();
        }

        public IList<Receita> PesquisarReceitaOrcamentaria(int exer, EnumTipoReceita tipo,
                                                           DateTime inicial, DateTime final,
                                                           int enti, bool? movimentacao = false)
        {
            // A start year after 2011 uses the current query; otherwise the Antigo query runs, and
            // it is passed only final, not inicial.
            var lista = inicial.Year > 2011
                            ? _repReceita.PesquisarReceitaOrcamentaria(exer, inicial, final, enti)
                            : _repReceita.PesquisarReceitaOrcamentariaAntigo(exer, final, enti);
            // A null or false movimentacao keeps every row; true keeps a row if any of
            // ValorArrecadado, ValorOrcado or ValorLancado is nonzero, e.g. values 0, 100, 0 are
            // kept and 0, 0, 0 are dropped.
            if (movimentacao.HasValue && movimentacao.Value)
                lista = lista.Where(x => x.ValorArrecadado != 0 || x.ValorOrcado != 0 || x.ValorLancado != 0).ToList();
            return lista;
        }

        public IList<Receita> PesquisarReceitaExtraOrcamentaria(int exer, EnumTipoReceita tipo,
                                                                DateTime inicial, DateTime final,
                                                                int enti, bool? movimentacao = false)
        {
            var lista = inicial.Year > 2011 //inserido inicial.Year > 2011 para definir qual o modelo de busca deverá ser executado, esta regra deverá ser avaliada caso a caso, em pesquisas de antigo e novo o modelo de regra continua abaixo
                            ? _repReceita.PesquisarReceitaExtraOrcamentaria(exer, inicial, final, enti)
                            : _repReceita.PesquisarReceitaExtraOrcamentariaAntigo(exer, final, enti);

            // Same movement filter as the budgetary search.
            if (movimentacao.HasValue && movimentacao.Value)
                lista =
                    lista.Where(
                        x => x.ValorArrecadado != 0 || x.ValorOrcado != 0 || x.ValorLancado != 0).
                        ToList();
            return lista;
        }

        public IList<Receita> PesquisarCreditoTributario(int exercicio, DateTime inicial, DateTime final,
                                                         int entidade, bool? movimentacao = false)
        {
            // No year switch here: one repository query runs for any start date, with both dates
            // passed.
            var lista = _repReceita.PesquisarCreditoTributario(exercicio, inicial, final, entidade);
            if (movimentacao.HasValue && movimentacao.Value)
                lista =
                    lista.Where(x => x.ValorArrecadado != 0 || x.ValorOrcado != 0 || x.ValorLancado != 0).
                        ToList();
            return lista;
        }

        public IList<Receita> PesquisarDividaAtiva(int exercicio, DateTime inicial, DateTime final,
                                                   int entidade, bool? movimentacao = false)
        {
            // Like the tax-credit search, one query serves all years, followed by the same
            // movement filter.
            var lista = _repReceita.PesquisarDividaAtiva(exercicio, inicial, final, entidade);
            if (movimentacao.HasValue && movimentacao.Value)
                lista =
                    lista.Where(x => x.ValorArrecadado != 0 || x.ValorOrcado != 0 || x.ValorLancado != 0).
                        ToList();
            return lista;
        }
        #endregion
    }
}
