using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Orgao" />.
    /// </summary>
    public interface IOrgaoRepository : IRepository<Orgao>
    {
        IList<Orgao> Listar(int exercicio);
    }
}
