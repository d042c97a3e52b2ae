/*
 * Extends the generic supplier repository with the same three per-year listings that the business
 * and facade contracts declare.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Fornecedor" />.
    /// </summary>
    public interface IFornecedorRepository : IRepository<Fornecedor>
    {
        IList<Fornecedor> Listar(int exercicio);
        IList<Fornecedor> ListarFornecedorComConvenio(int exercicio);
        IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio);
    }
}
