/*
 * Saves user groups together with their user memberships, deletes a group after removing its
 * memberships and rules, and returns paged group listings. Salvar stores the group first so its id
 * can be stamped on each membership. Excluir loads the group and removes its dependents before the
 * group itself.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Linq;

namespace Pridemex.Domain.Identity
{
    public class GrupoUsuarioRepository : EntityRepository<GrupoUsuario>, IGrupoUsuarioRepository
    {
        public override int Salvar(GrupoUsuario e)
        {
            // The base save must run first, because the id it returns becomes the IdGrupo of every
            // membership saved below.
            var id = base.Salvar(e);
            
            if (e.UsuarioGrupo.HasItems())
            {
                foreach (var usuarioGrupo in e.UsuarioGrupo)
                {
                    usuarioGrupo.IdGrupo = id;
                    Set<UsuarioGrupo>().Save(usuarioGrupo);
                }

                // Commit is called only when the group has memberships to save.
                this.Commit();
            }

            return id;
        }

        public override void Excluir(int id)
        {
            var grupo = this.Obter(id);

            // Copied to a list so the loop does not enumerate the group's collection while its
            // entries are being removed.
            var usuarios = grupo.UsuarioGrupo.ToList();

            foreach (var usuarioGrupo in usuarios)
            {
                Set<UsuarioGrupo>().Remove(usuarioGrupo.Id);
            }

            var regras = grupo.Regras.ToList();

            foreach (var regra in regras)
            {
                Set<GrupoUsuarioRegra>().Remove(regra.Id);
            }

            // The group row is deleted last, after its memberships and rules.
            base.Excluir(id);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return this.Query().ToObjectDataList<GrupoContract>(obj);
        }
    }
}
