using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Etnia"/>.
    /// </summary>
    public interface IEtniaRepository : IRepository<Etnia>
    {
        Etnia ObterPorCodigo(int codigo);
    }
}
