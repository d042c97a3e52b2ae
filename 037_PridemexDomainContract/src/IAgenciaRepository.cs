using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Agencia"/>.
    /// </summary>
    public interface IAgenciaRepository : IRepository<Agencia>
    {
        /// <summary>
        /// Obtém uma agência pelo número, em qualquer banco; null quando não existe.
        /// </summary>
        Agencia ObterPorNumero(string codigo);

        IList<Agencia> ListarPorBanco(int idBanco);

        IObjectDataList<Agencia> ListarPorBancoPaginado(IObjectDataList obj, int idBanco);

        /// <summary>
        /// Indica se já existe uma agência com o número dentro do mesmo banco.
        /// </summary>
        bool HasNumero(string numero, int idBanco);
    }
}
