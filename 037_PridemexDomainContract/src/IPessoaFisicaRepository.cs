using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="PessoaFisica"/>.
    /// </summary>
    public interface IPessoaFisicaRepository : IRepository<PessoaFisica>
    {
        /// <summary>
        /// Obtém pelos dígitos do CPF.
        /// </summary>
        PessoaFisica ObterPorCpf(string cpf);

        /// <summary>
        /// Lista as outras pessoas (Id diferente de <paramref name="id"/>) com o mesmo CPF.
        /// </summary>
        IList<PessoaFisica> ListarPorCpf(int id, string cpf);
    }
}
