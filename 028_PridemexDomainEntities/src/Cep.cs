/*
 * Maps table CCCep to an entity with a street name, a raw number, optional Bairro and
 * LogradouroTipo links, and an unmapped formatted copy of the number.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities {
    [Serializable]
    [Table("CCCep")]
    public class Cep : IEntity {
        [Column("IdCep")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, unlike IdMunicipio in Bairro, so a row may have no Bairro at all.
        /// </summary>
        [Column("IdBair")]
        public int? IdBairro { get; set; }

        [Description("Logradouro")]
        [Column("NomLogr")]
        public string Logradouro { get; set; }

        /// <summary>
        /// This is the persisted value; StringLength limits it to ten characters.
        /// </summary>
        [StringLength(10)]
        [Description("Número")]
        [Column("NumCep")]
        public string Numero { get; set; }

        [Description("Bairro")]
        [ForeignKey("IdBairro")]
        [LazyLoad]
        public Bairro Bairro { get; set; }
        
        [Column("IdLogrTipo")]
        public int? IdTipo { get; set; }

        [ForeignKey("IdTipo")]
        [LazyLoad]
        public virtual LogradouroTipo Tipo { get; set; }

        /// <summary>
        /// NotMapped, so it has no column; LinkedProperty ties it to Numero, and MaskFormat gives
        /// the shape of five digits, a hyphen, then three to five digits.
        /// </summary>
        [NotMapped]
        [Description("Número")]
        [MaskFormat(@"\d{5}-\d{3,5}")]
        [LinkedProperty("Numero", true)]
        public string CepFormatado { get; set; }
    }
}
