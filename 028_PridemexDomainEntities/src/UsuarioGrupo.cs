/*
 * Links a user to a user group by their ids, with lazily loaded navigation to both ends. Acao
 * rides along on the object without being written to the table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCUsuaGrup")]
    public class UsuarioGrupo : IEntity, IMultiEntity
    {
        [Column("IdUsuaGrup")]
        public int Id { get; set; }

        [Column("IdUsua")]
        public int IdUsuario { get; set; }

        [Column("IdGrupUsua")]
        public int IdGrupo { get; set; }

        [ForeignKey("IdUsuario")]
        [LazyLoad]
        public Usuario Usuario { get; set; }

        [ForeignKey("IdGrupo")]
        [LazyLoad]
        public GrupoUsuario Grupo { get; set; }

        /// <summary>
        /// Carries an action value in memory only, since it has no column.
        /// </summary>
        [NotMapped]
        public EnumTipoAcao Acao { get; set; }
    }
}
