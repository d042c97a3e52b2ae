/*
 * Declares the repository contract for Receita searches, each bounded by exercicio, dates and an
 * entity number. None takes the tipo or movimentacao arguments that the business searches accept.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Receita" />.
    /// </summary>
    public interface IReceitaRepository : IRepository<Receita>
    {
        IList<Receita> PesquisarReceitaOrcamentaria(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade);
        /// <summary>
        /// The Antigo variants take only a final date, with no initial date, unlike their
        /// counterparts.
        /// </summary>
        IList<Receita> PesquisarReceitaOrcamentariaAntigo(int Exercicio, DateTime DataFinal, int Entidade);
        IList<Receita> PesquisarReceitaExtraOrcamentaria(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade);
        IList<Receita> PesquisarReceitaExtraOrcamentariaAntigo(int Exercicio, DateTime DataFinal, int Entidade);
        IList<Receita> PesquisarCreditoTributario(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade);
        IList<Receita> PesquisarDividaAtiva(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade);
    }
}
