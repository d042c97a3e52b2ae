using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Pais"/>.
    /// </summary>
    public interface IPaisRepository : IRepository<Pais>
    {
        Pais ObterPorCodigo(string codigo);
    }
}
