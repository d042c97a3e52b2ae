/*
 * Maps table CCLogr to an entity with a name, a required Cep link through IdCep and an optional
 * LogradouroTipo link through IdTipo.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities {
    [Serializable]
    [Table("CCLogr")]
    public class Logradouro : IEntity {
        [Column("IdLogr")]
        public int Id { get; set; }

        [Description("Nome")]
        [Column("NomLogr")]
        public string Nome { get; set; }

        /// <summary>
        /// Non-nullable, so each row refers to a Cep; Cep also stores its own NomLogr and
        /// IdLogrTipo columns.
        /// </summary>
        [Column("IdCep")]
        public int IdCep { get; set; }

        [ForeignKey("IdCep")]
        [LazyLoad]
        public virtual Cep Cep { get; set; }

        [Column("IdLogrTipo")]
        public int? IdTipo { get; set; }

        [ForeignKey("IdTipo")]
        [LazyLoad]
        public virtual LogradouroTipo Tipo { get; set; }
    }
}
