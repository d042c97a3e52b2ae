/*
 * Mirrors UsuarioGrupo as a plain class without table mapping, using contract types for the
 * related user and group.
 */
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    public class UsuarioGrupoContract
    {
        public int Id { get; set; }

        public int IdUsuario { get; set; }

        public int IdGrupo { get; set; }

        public UsuarioContract Usuario { get; set; }

        public GrupoContract Grupo { get; set; }

        public EnumTipoAcao Acao { get; set; }
    }
}
