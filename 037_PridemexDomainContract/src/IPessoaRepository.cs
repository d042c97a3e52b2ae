using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Pessoa"/>.
    /// </summary>
    public interface IPessoaRepository : IRepository<Pessoa>
    {
    }
}
