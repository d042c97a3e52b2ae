using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="PessoaEspecial"/>.
    /// </summary>
    public interface IPessoaEspecialRepository : IRepository<PessoaEspecial>
    {
        /// <summary>
        /// Obtém pela parte numérica do identificador.
        /// </summary>
        PessoaEspecial ObterPorIdentificador(string identificador);

        /// <summary>
        /// Lista as outras pessoas (Id diferente de <paramref name="id"/>) com esse identificador.
        /// </summary>
        IList<PessoaEspecial> ListarPorIdentificador(int id, string identificador);
    }
}
