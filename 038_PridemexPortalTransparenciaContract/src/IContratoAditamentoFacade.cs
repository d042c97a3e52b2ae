/*
 * Facade contract for contract amendments that exposes only the search, not the id lookup or full
 * listing that the business contract declares.
 */
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="ContratoAditamento" />.
    /// </summary>
    public interface IContratoAditamentoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Amendments are found by the parent contract's number plus year.
        /// </summary>
        IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato);
    }
}
