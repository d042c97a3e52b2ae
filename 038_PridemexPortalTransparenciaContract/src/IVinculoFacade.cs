/*
 * Declares the facade contract for Vinculo, with the same three members as IVinculoBusiness.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Vinculo" />.
    /// </summary>
    public interface IVinculoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        Vinculo Obter(int id);
        IList<Vinculo> Listar();
        /// <summary>
        /// The repository variant of this lookup also accepts an optional second code, which this
        /// signature does not expose.
        /// </summary>
        Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho);
    }
}
