/*
 * Joins a user to a rule through IdUsuario and IdRegra. Each foreign key backs a lazily loaded
 * navigation property, the same pattern UsuarioGrupo uses, but without the action field.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCUsuaRegr")]
    public class UsuarioRegra : IEntity
    {
        [Column("IdUsuaRegr")]
        public int Id { get; set; }

        [Column("IdUsua")]
        public int IdUsuario { get; set; }

        [Column("IdRegr")]
        public int IdRegra { get; set; }

        [ForeignKey("IdUsuario")]
        [LazyLoad]
        public Usuario Usuario { get; set; }

        [ForeignKey("IdRegra")]
        [LazyLoad]
        public Regra Regra { get; set; }
    }
}
