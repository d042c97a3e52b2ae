/*
 * Declares the facade contract for the four Receita searches. Their parameters match
 * IReceitaBusiness but are spelled as Int32 and Boolean. Unlike the business contract, it offers
 * no Obter or Listar.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Receita" />.
    /// </summary>
    public interface IReceitaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Only this search and the next take an EnumTipoReceita. PesquisarCreditoTributario and
        /// PesquisarDividaAtiva filter by exercicio, dates and entity alone.
        /// </summary>
        IList<Receita> PesquisarReceitaOrcamentaria(Int32 exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, Int32 enti, Boolean? movimentacao = false);
        IList<Receita> PesquisarReceitaExtraOrcamentaria(Int32 exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, Int32 enti, Boolean? movimentacao = false);
        IList<Receita> PesquisarCreditoTributario(Int32 exercicio, DateTime inicial, DateTime final, Int32 entidade, Boolean? movimentacao = false);
        IList<Receita> PesquisarDividaAtiva(Int32 exercicio, DateTime inicial, DateTime final, Int32 entidade, Boolean? movimentacao = false);
    }
}
