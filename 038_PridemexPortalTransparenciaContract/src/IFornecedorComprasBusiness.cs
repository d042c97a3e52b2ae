/*
 * Business contract for purchase suppliers with only a lookup by id and a full listing; the facade
 * exposes the listing alone.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="FornecedorCompras" />.
    /// </summary>
    public interface IFornecedorComprasBusiness : IBusiness, IResultBag<Result>
    {
        FornecedorCompras Obter(int id);
        IList<FornecedorCompras> Listar();
    }
}
