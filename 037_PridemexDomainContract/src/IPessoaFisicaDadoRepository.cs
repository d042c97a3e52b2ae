using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="PessoaFisicaDado"/>.
    /// </summary>
    public interface IPessoaFisicaDadoRepository : IRepository<PessoaFisicaDado>
    {
    }
}
