using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Contato"/>.
    /// </summary>
    public interface IContatoRepository : IRepository<Contato>
    {
    }
}
