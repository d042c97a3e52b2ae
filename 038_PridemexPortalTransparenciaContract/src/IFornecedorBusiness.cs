/*
 * Business contract for suppliers: lookup by id, full listing, and per-year listings of all
 * suppliers, of those with agreements and of those with advances.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Fornecedor" />.
    /// </summary>
    public interface IFornecedorBusiness : IBusiness, IResultBag<Result>
    {
        Fornecedor Obter(int id);
        IList<Fornecedor> Listar();
        /// <summary>
        /// The three per-year methods match the facade and repository methods by name and
        /// parameter.
        /// </summary>
        IList<Fornecedor> Listar(int exercicio);
        IList<Fornecedor> ListarFornecedorComConvenio(int exercicio);
        IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio);
    }
}
