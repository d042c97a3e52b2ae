using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="PessoaJuridicaDado"/>.
    /// </summary>
    public interface IPessoaJuridicaDadoRepository : IRepository<PessoaJuridicaDado>
    {
    }
}
