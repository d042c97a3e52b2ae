/*
 * Extends the generic expense repository with queries split into committed, settled and paid, each
 * with a second variant suffixed Antigo, plus reads of the data behind a commitment note, a
 * settlement note and a payment order. Every method takes an entity code and a date range.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Despesa" />.
    /// </summary>
    public interface IDespesaRepository : IRepository<Despesa>
    {
        /// <summary>
        /// Returns IList, while the settled and paid queries return a concrete List&lt;Despesa&gt;.
        /// </summary>
        IList<Despesa> PesquisarEmpenhadas(int entidade, DateTime inicial, DateTime final, int codigoFornecedor);
        IList<Despesa> PesquisarEmpenhadasAntigo(int entidade, DateTime inicial, DateTime final, int codigoFornecedor);
        List<Despesa> PesquisarLiquidadas(int entidade, DateTime inicial, DateTime final, int fornecedor);
        List<Despesa> PesquisarLiquidadasAntigo(int entidade, DateTime inicial, DateTime final, int fornecedor);
        List<Despesa> PesquisarPagas(int entidade, DateTime inicial, DateTime final, int fornecedor);
        List<Despesa> PesquisarPagasAntigo(int entidade, DateTime inicial, DateTime final, int codigoFornecedor);
        /// <summary>
        /// The note and order reads narrow the result by commitment code instead of by supplier.
        /// </summary>
        Despesa ObterDadosNotaEmpenho(int entidade, DateTime inicial, DateTime final, int empenho);
        /// <summary>
        /// Also takes empenhob and the settlement number, and returns a Liquidacao rather than a
        /// Despesa.
        /// </summary>
        Liquidacao ObterDadosNotaLiquidacao(int entidade, DateTime inicial, DateTime final, int empenho, int empenhob, int liquidacao);
        /// <summary>
        /// Takes empenhoB alongside empenho, unlike ObterDadosNotaEmpenho.
        /// </summary>
        Despesa ObterDadosOrdemPagamento(int entidade, DateTime inicial, DateTime final, int empenho, int empenhoB);
    }
}
