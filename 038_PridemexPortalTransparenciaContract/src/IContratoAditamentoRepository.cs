/*
 * Adds an amendment search by contract number and year to the generic repository, with the same
 * signature as the facade and business search.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="ContratoAditamento" />.
    /// </summary>
    public interface IContratoAditamentoRepository : IRepository<ContratoAditamento>
    {
        IList<ContratoAditamento> Pesquisar(int numeroContrato, int anoContrato);
    }
}
