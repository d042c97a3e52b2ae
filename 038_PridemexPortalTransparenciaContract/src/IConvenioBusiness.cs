/*
 * Business contract for agreements: lookup by id, full listing, and a search by exer, agreement
 * type and supplier code.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Convenio" />.
    /// </summary>
    public interface IConvenioBusiness : IBusiness, IResultBag<Result>
    {
        Convenio Obter(int id);
        IList<Convenio> Listar();
        /// <summary>
        /// Parameter order matches Pesquisar on both the facade and the repository.
        /// </summary>
        IList<Convenio> Pesquisar(int exer, int tipoConvenio, int codigoFornecedor);
    }
}
