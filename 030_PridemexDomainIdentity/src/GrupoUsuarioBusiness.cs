/*
 * Handles user groups by passing saves, deletes, lists, paged lists and lookups to the injected
 * group repository. Only saving adds a step of its own: a validation before the write.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Identity
{
    /// <summary>
    /// Business para <see cref="GrupoUsuario"/>
    /// </summary>
    /// <see cref="GrupoUsuario"/>
    /// <see cref="IGrupoUsuarioBusiness"/>
    public class GrupoUsuarioBusiness : BaseBusiness, IGrupoUsuarioBusiness
    {
        private readonly IGrupoUsuarioRepository _rep;

        public GrupoUsuarioBusiness(IGrupoUsuarioRepository rep)
        {
            _rep = rep;
        }

        [TransactionScope]
        public void Salvar(GrupoUsuario e)
        {
            // Validation with the "INSERIR" rule set runs before the write, so if ValidateThrow
            // throws, nothing reaches the repository.
            e.ValidateThrow("INSERIR");
            _rep.Salvar(e as GrupoUsuario);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            var model = Obter(id);
            _rep.Excluir(id);
        }

        public IList<GrupoUsuario> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// The paging request is handed to the repository and its result returned unchanged.
        /// </summary>
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public GrupoUsuario Obter(int id)
        {
            return _rep.Obter(id);
        }
    }
}
