using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Banco"/>.
    /// </summary>
    public interface IBancoRepository : IRepository<Banco>
    {
        Banco ObterPorCodigo(string codigo);

        /// <summary>
        /// Indica se o banco ainda tem agências não excluídas.
        /// </summary>
        bool IsVinculado(int id);

        /// <summary>
        /// Indica se já existe um banco com o código.
        /// </summary>
        bool HasCodigo(string codigo);
    }
}
