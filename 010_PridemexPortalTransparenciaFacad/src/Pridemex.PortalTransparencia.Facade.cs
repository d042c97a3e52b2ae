using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    /// <summary>
    /// Facade responsável pela tratamento das receitas
    /// </summary>
    public class ReceitaFacade : BaseFacade,IReceitaFacade
    {
        /// <summary>
        /// Held for the facade's lifetime; every query forwards to it, so each method does no work
        /// of its own beyond the call.
        /// </summary>
        private readonly IReceitaBusiness _busReceita;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReceitaFacade"/> class.
        /// </summary>
        /// <param name="busReceita">The bus receita.</param>
        public ReceitaFacade(IReceitaBusiness busReceita)
        {
            // No null check is made here, so a null business object only fails on the first query.
            _busReceita = busReceita;
        }
                
        /// <summary>
        /// Pesquisars the receita orcamentaria.
        /// </summary>
        /// <param name="exer">The exer.</param>
        /// <param name="tipo">The tipo.</param>
        /// <param name="inicial">The inicial.</param>
        /// <param name="final">The final.</param>
        /// <param name="enti">The enti.</param>
        /// <param name="movimentacao">The movimentacao.</param>
        /// <returns>Listagem de receitas</returns>
        [AutoResult]
        public IList<Receita> PesquisarReceitaOrcamentaria(Int32 exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, Int32 enti, Boolean? movimentacao = false)
        {
            // Arguments pass through unchanged; no check that inicial precedes final, or that
            // either date falls within exer, is made at this layer.
            return _busReceita.PesquisarReceitaOrcamentaria(exer, tipo, inicial, final, enti, movimentacao);
        }

        /// <summary>
        /// Pesquisars the receita extra orcamentaria.
        /// </summary>
        /// <param name="exer">The exer.</param>
        /// <param name="tipo">The tipo.</param>
        /// <param name="inicial">The inicial.</param>
        /// <param name="final">The final.</param>
        /// <param name="enti">The enti.</param>
        /// <param name="movimentacao">The movimentacao.</param>
        [AutoResult]
        public IList<Receita> PesquisarReceitaExtraOrcamentaria(Int32 exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, Int32 enti, Boolean? movimentacao = false)
        {
            // Same pass-through as the budget query; the two differ only in which business method
            // is called.
            return _busReceita.PesquisarReceitaExtraOrcamentaria(exer, tipo, inicial, final, enti, movimentacao);
        }

        /// <summary>
        /// Pesquisars the credito tributario.
        /// </summary>
        /// <param name="exercicio">The exercicio.</param>
        /// <param name="inicial">The inicial.</param>
        /// <param name="final">The final.</param>
        /// <param name="entidade">The entidade.</param>
        /// <param name="movimentacao">if set to <c>true</c> [movimentacao].</param>
        [AutoResult]
        public IList<Receita> PesquisarCreditoTributario(Int32 exercicio, DateTime inicial, DateTime final, Int32 entidade, Boolean? movimentacao = false)
        {
            // Unlike the two queries above, there is no tipo argument, so the business layer
            // receives no revenue type for tax credits.
            return _busReceita.PesquisarCreditoTributario(exercicio, inicial, final, entidade, movimentacao);
        }

        /// <summary>
        /// Pesquisars the divida ativa.
        /// </summary>
        /// <param name="exercicio">The exercicio.</param>
        /// <param name="inicial">The inicial.</param>
        /// <param name="final">The final.</param>
        /// <param name="entidade">The entidade.</param>
        /// <param name="movimentacao">Referente a se a esfera for controle interno, passar false</param>
        /// <returns>Listagem de divida ativa</returns>
        [AutoResult]
        public IList<Receita> PesquisarDividaAtiva(Int32 exercicio, DateTime inicial, DateTime final, Int32 entidade, Boolean? movimentacao = false)
        {
            // Per the parameter doc, movimentacao must be false when the sphere is internal
            // control; the default of false already satisfies this, and null is forwarded as is.
            return _busReceita.PesquisarDividaAtiva(exercicio, inicial, final, entidade,movimentacao);
        }
    }
}
