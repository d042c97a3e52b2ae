using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="PessoaJuridica"/>.
    /// </summary>
    public interface IPessoaJuridicaRepository : IRepository<PessoaJuridica>
    {
        /// <summary>
        /// Obtém pelos dígitos do CNPJ.
        /// </summary>
        PessoaJuridica ObterPorCnpj(string cnpj);

        /// <summary>
        /// Lista as outras pessoas (Id diferente de <paramref name="id"/>) com o mesmo CNPJ.
        /// </summary>
        IList<PessoaJuridica> ListarPorCnpj(int id, string cnpj);
    }
}
