/*
 * Declares the repository contract for TipoConvenio, adding a listing filtered by an exer number
 * to the inherited IRepository members.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="TipoConvenio" />.
    /// </summary>
    public interface ITipoConvenioRepository : IRepository<TipoConvenio>
    {
        IList<TipoConvenio> Listar(int exer);
    }
}
