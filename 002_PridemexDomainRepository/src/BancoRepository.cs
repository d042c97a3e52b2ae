using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    /// <summary>
    /// Repository for Banco records, including the check for branches still tied to a bank.
    /// </summary>
    public class BancoRepository : EntityRepository<Banco>, IBancoRepository
    {
        #region Implementation of IBancoRepository

        /// <summary>
        /// Obtém um banco a partir do código único.
        /// </summary>
        /// <param name="codigo">Código único a ser buscado.</param>
        /// <returns>Instância correspondente do banco.</returns>
        public Banco ObterPorCodigo(string codigo)
        {
            // Returns the first bank with this code, or null if there is none.
            var query = Query((x) => x.Codigo == codigo);
            return query.FirstOrDefault();
        }

        /// <summary>
        /// Verifica se o banco está vinculado a alguma agência.
        /// </summary>
        /// <param name="id">Código do banco.</param>
        /// <returns>Valor indicando se o banco está vinculado a alguma agência.</returns>
        public bool IsVinculado(int id)
        {
            // Branches flagged IsExcluido are ignored, so a bank whose branches are all flagged
            // counts as not linked.
            return Set<Agencia>().Query(x => x.IdBanco == id && !x.IsExcluido).Any();
        }

        /// <summary>
        /// Verifica se existe um banco com o mesmo código.
        /// </summary>
        /// <param name="codigo">Código do banco.</param>
        /// <returns>Valor indicando se encontrou banco com o mesmo código.</returns>
        public bool HasCodigo(string codigo)
        {
            // Unlike IsVinculado, this check does not filter on IsExcluido.
            return Query((x) => x.Codigo == codigo).Any();
        }

        #endregion
    }
}
