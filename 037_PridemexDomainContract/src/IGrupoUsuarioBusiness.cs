using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="GrupoUsuario"/>.
    /// </summary>
    public interface IGrupoUsuarioBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e salva o grupo com os seus usuários.
        /// </summary>
        void Salvar(GrupoUsuario e);

        /// <summary>
        /// Exclui o grupo e os seus vínculos com usuários e regras.
        /// </summary>
        void Excluir(int id);

        IList<GrupoUsuario> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        GrupoUsuario Obter(int id);
    }
}
