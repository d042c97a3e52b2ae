/*
 * Facade contract for suppliers that exposes the full listing and the three per-year listings, but
 * not the id lookup that the business contract has.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Fornecedor" />.
    /// </summary>
    public interface IFornecedorFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        IList<Fornecedor> Listar();
        /// <summary>
        /// exercicio selects the fiscal year for this listing and for the next two.
        /// </summary>
        IList<Fornecedor> Listar(int exercicio);
        IList<Fornecedor> ListarFornecedorComConvenio(int exercicio);
        IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio);
    }
}
