/*
 * Business-layer contract for contract amendments: lookup by id, full listing, and a search by
 * contract number and year, with outcomes reported through the inherited result bag.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="ContratoAditamento" />.
    /// </summary>
    public interface IContratoAditamentoBusiness : IBusiness, IResultBag<Result>
    {
        ContratoAditamento Obter(int id);
        IList<ContratoAditamento> Listar();
        /// <summary>
        /// Has the same parameters as the facade and repository Pesquisar.
        /// </summary>
        IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato);
    }
}
