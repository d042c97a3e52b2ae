using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Acao" />.
    /// </summary>
    public interface IAcaoRepository : IRepository<Acao>
    {
        IList<Acao> Listar(int exercicio);
    }
}
