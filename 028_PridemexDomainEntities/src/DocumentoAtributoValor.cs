/*
 * Maps one value of a document attribute to table CCDocuAtriValo, with the value kept as text and
 * linked to its Documento and DocumentoAtributo by id.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCDocuAtriValo")]
    public class DocumentoAtributoValor : Pridemex.Foundation.Core.IEntity
    {
        [Column("IdDocuAtriValo")]
        public int Id { get; set; }
        [Column("IdDocu")]
        public int IdDocumento { get; set; }
        [Column("IdDocuAtri")]
        public int IdAtributo { get; set; }
        [Description("Valor")]
        [Column("ValDocu")]
        public string Valor { get; set; }

        /// <summary>
        /// ForeignKey names the IdDocumento and IdAtributo properties, not their columns, so
        /// renaming those properties requires updating these attributes.
        /// </summary>
        [ForeignKey("IdDocumento"), Pridemex.Foundation.Core.Aspect.LazyLoad]
        public virtual Documento Documento { get; set; }
        [ForeignKey("IdAtributo"), Pridemex.Foundation.Core.Aspect.LazyLoad]
        public virtual DocumentoAtributo Atributo { get; set; }
    }
}
