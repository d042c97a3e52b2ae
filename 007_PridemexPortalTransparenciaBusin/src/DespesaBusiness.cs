/*
 * Searches expenses for the transparency portal. Pesquisar picks a repository query by expense
 * stage (Empenhada, Liquidada or Paga), and the start date's year decides between a current and an
 * older (Antigo) query. The result is then narrowed by a CodigoFicha range and finally by one
 * optional classification code. For paid expenses, the commitment codes are replaced with their
 * origin codes before any filtering runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Domain.Contract;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    public class DespesaBusiness : BaseBusiness, IDespesaBusiness
    {
        #region Atributos

        private readonly IDespesaRepository _repDespesa;
        private readonly IInstituicaoBusiness _busInstituicao;

        #endregion        
        #region Construtor

        public DespesaBusiness(IDespesaRepository repDespesa,
            IInstituicaoBusiness busInstituicao)
        {
            _repDespesa = repDespesa;
            _busInstituicao = busInstituicao;
        }

        #endregion

        #region Métodos Públicos

        public Despesa Obter(int id)
        {
            return _repDespesa.Obter(id);
        }

        public IList<Despesa> Listar()
        {
            return _repDespesa.Listar();
        }

        public IList<Despesa> Pesquisar(
            EnumTipoDespesa tipoDespesa, int entidade, DateTime inicial, DateTime final,
            int codigoFornecedor, EnumTipoFicha tipo, EnumFiltroDespesa filtro, int codigoFiltro)
        {
            // Starts as an empty list, so a tipoDespesa other than the three handled stages yields
            // an empty result rather than null.
            var despesas = new List<Despesa>();
            if (tipoDespesa == EnumTipoDespesa.Empenhada)
                despesas = PesquisarEmpenhadas(entidade, inicial, final, codigoFornecedor);
            else if (tipoDespesa == EnumTipoDespesa.Liquidada)
                despesas = PesquisarLiquidadas(entidade, inicial, final, codigoFornecedor);
            else if (tipoDespesa == EnumTipoDespesa.Paga)
                despesas = PesquisarPagas(entidade, inicial, final, codigoFornecedor);

            // CodigoFicha ranges are below 5000 for OrcamentariaFolha, 5000 to 5999 for
            // OrcamentariaInvestimentos, and 6000 and above for AdministrativaExtraOrcamentaria;
            // e.g. 4999 falls in the first, 5000 in the second. Any other tipo applies no range
            // filter.
            if (tipo == EnumTipoFicha.OrcamentariaFolha)
                despesas = despesas.Where(x => x.CodigoFicha < 5000).ToList();
            else if (tipo == EnumTipoFicha.OrcamentariaInvestimentos)
                despesas = despesas.Where(x => x.CodigoFicha >= 5000 && x.CodigoFicha < 6000).ToList();
            else if (tipo == EnumTipoFicha.AdministrativaExtraOrcamentaria)
                despesas = despesas.Where(x => x.CodigoFicha >= 6000).ToList();

            // A codigoFiltro of 0 means no classification filter, so filtro is ignored in that
            // case.
            if (codigoFiltro == 0)
                return despesas;

            despesas = AplicarFiltro(filtro, codigoFiltro, despesas);
            return despesas;
        }

        /// <summary>
        /// Keeps only items whose code for the chosen classification equals codigoFiltro; a filtro
        /// value not listed in the switch returns the list unchanged.
        /// </summary>
        private static List<Despesa> AplicarFiltro(EnumFiltroDespesa filtro, int codigoFiltro, List<Despesa> list)
        {
            switch (filtro)
            {
                case EnumFiltroDespesa.Acao:
                    return list.Where(x => x.CodigoAcao == codigoFiltro).ToList();
                case EnumFiltroDespesa.Categoria:
                    return list.Where(x => x.CodigoCategoria == codigoFiltro).ToList();
                case EnumFiltroDespesa.FonteDeRecursos:
                    return list.Where(x => x.CodigoDestinacaoRecurso == codigoFiltro).ToList();
                case EnumFiltroDespesa.Orgao:
                    return list.Where(x => x.CodigoOrgao == codigoFiltro).ToList();
                case EnumFiltroDespesa.Programa:
                    return list.Where(x => x.CodigoPrograma == codigoFiltro).ToList();
                case EnumFiltroDespesa.SubFuncoes:
                    return list.Where(x => x.CodigoSubFuncao == codigoFiltro).ToList();
                default:
                    return list;
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Only the start date's year picks the query: a start in 2012 or later uses the current
        /// query, a start in 2011 or earlier the Antigo one, even when final falls after 2011.
        /// </summary>
        private List<Despesa> PesquisarEmpenhadas(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            return
                inicial.Year > 2011
                    ? _repDespesa.PesquisarEmpenhadas(entidade, inicial, final, codigoFornecedor).ToList()
                    : _repDespesa.PesquisarEmpenhadasAntigo(entidade, inicial, final, codigoFornecedor).ToList();
        }

        private List<Despesa> PesquisarLiquidadas(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            // Same year rule as PesquisarEmpenhadas; here the repository's list is returned
            // directly, without a ToList call.
            return inicial.Year > 2011
                       ? _repDespesa.PesquisarLiquidadas(entidade, inicial, final, codigoFornecedor)
                       : _repDespesa.PesquisarLiquidadasAntigo(entidade, inicial, final, codigoFornecedor);
        }

        /// <summary>
        /// Same year rule as the other stages, but the returned items are then mutated:
        /// CodigoEmpenho and CodigoEmpenhoB are overwritten with their origin values, so callers
        /// and the later filters see the originating commitment codes.
        /// </summary>
        private List<Despesa> PesquisarPagas(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            var despesas =
                inicial.Year > 2011
                    ? _repDespesa.PesquisarPagas(entidade, inicial, final, codigoFornecedor)
                    : _repDespesa.PesquisarPagasAntigo(entidade, inicial, final, codigoFornecedor);

            despesas.ForEach(x =>
                                 {
                                     x.CodigoEmpenho = x.CodigoEmpenhoOrigem;
                                     x.CodigoEmpenhoB = x.CodigoEmpenhoBOrigem;
                                 });
            return despesas;
        }

        #endregion
    }
}
