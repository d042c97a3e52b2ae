/*
 * Maps rows of table CCBair to an entity with a key, an optional code, a name and a Municipio
 * reference resolved through IdMunicipio.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities {
    [Serializable]
    [Table("CCBair")]
    public class Bairro : IEntity {
        [Column("IdBair")]
        public int Id { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset value is 0 rather than null; the ForeignKey attribute on
        /// Municipio names this property as its key.
        /// </summary>
        [Column("IdMuni")]
        public int IdMunicipio { get; set; }

        [Description("Código")]
        [Column("CodBair")]
        public int? Codigo { get; set; }

        [Description("Nome")]
        [Column("Nome")]
        public string Nome { get; set; }

        [Description("Município")]
        [ForeignKey("IdMunicipio")]
        [LazyLoad]
        public virtual Municipio Municipio { get; set; }
    }
}
