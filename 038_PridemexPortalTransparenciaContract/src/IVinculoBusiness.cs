/*
 * Declares the business contract for Vinculo: lookup by id, listing, and lookup by an exercicio
 * and codigoEmpenho pair.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Vinculo" />.
    /// </summary>
    public interface IVinculoBusiness : IBusiness, IResultBag<Result>
    {
        Vinculo Obter(int id);
        IList<Vinculo> Listar();
        Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho);
    }
}
