/*
 * Declares the business contract for Receita: lookup by id, full listing, and four searches that
 * each take an exercicio, a date range and an entity number.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Receita" />.
    /// </summary>
    public interface IReceitaBusiness : IBusiness, IResultBag<Result>
    {
        Receita Obter(int id);
        IList<Receita> Listar();
        /// <summary>
        /// Every search takes movimentacao as a nullable bool that defaults to false. A caller that
        /// omits it gets false, but null can still be passed explicitly.
        /// </summary>
        IList<Receita> PesquisarReceitaOrcamentaria(int exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, int enti, bool? movimentacao = false);
        IList<Receita> PesquisarReceitaExtraOrcamentaria(int exer, EnumTipoReceita tipo, DateTime inicial, DateTime final, int enti, bool? movimentacao = false);
        IList<Receita> PesquisarCreditoTributario(int exercicio, DateTime inicial, DateTime final, int entidade, bool? movimentacao = false);
        IList<Receita> PesquisarDividaAtiva(int exercicio, DateTime inicial, DateTime final, int entidade, bool? movimentacao = false);
    }
}
