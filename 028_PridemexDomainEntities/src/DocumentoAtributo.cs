/*
 * Names one attribute of a document type. DocumentoHelper sets Nome from
 * AtributoDocumentoAttribute.TipoAtributo, and reverse conversion finds values by comparing this
 * Nome.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCDocuAtri")]
    public class DocumentoAtributo : IEntity
    {
        [Column("IdDocuAtri")]
        public int Id { get; set; }

        [Description("Tipo de Documento")]
        [Column("IdDocuTipo")]
        public EnumTipoDocumento TipoDocumento { get; set; }

        [Column("NomDocuAtri")]
        public string Nome { get; set; }
    }
}
