/*
 * Adds to the generic BancoDados repository a listing filtered by server Id.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="BancoDados" />.
    /// </summary>
    public interface IBancoDadosRepository : IRepository<BancoDados>
    {
        IList<BancoDados> ListarPorServidor(int idServidor);
    }
}
