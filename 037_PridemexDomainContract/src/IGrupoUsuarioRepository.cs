using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="GrupoUsuario"/>.
    /// </summary>
    public interface IGrupoUsuarioRepository : IRepository<GrupoUsuario>
    {
        /// <summary>
        /// Lista os grupos como <see cref="GrupoContract"/>. Substitui a listagem paginada da
        /// entidade; a paginação informada não é aplicada.
        /// </summary>
        new IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
