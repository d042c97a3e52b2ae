using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="ServidorFolhaPagamento" /> (sistema de folha); a listagem é
    /// o <c>Listar()</c> herdado.
    /// </summary>
    public interface IServidorFolhaPagamentoRepository : IRepository<ServidorFolhaPagamento>
    {
    }
}
