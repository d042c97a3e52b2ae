/*
 * Maps a row holding a user id, a Senha string and a DateTime. Unlike the other entities here, it
 * has no navigation property and no Serializable attribute.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    [Table("CCUsuaSenh")]
    public class UsuarioSenha : IEntity
    {
        [Column("IdUsuaSenh")]
        public int Id { get; set; }

        [Column("SenUsua")]
        public string Senha { get; set; }

        [Column("DatSenh")]
        public DateTime Data { get; set; }

        [Column("IdUsua")]
        public int IdUsuario { get; set; }
    }
}
