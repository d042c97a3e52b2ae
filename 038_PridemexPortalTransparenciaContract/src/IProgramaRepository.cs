using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Programa" />.
    /// </summary>
    public interface IProgramaRepository : IRepository<Programa>
    {
        IList<Programa> Listar(int exercicio);
    }
}
