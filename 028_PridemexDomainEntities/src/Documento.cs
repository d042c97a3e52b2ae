/*
 * Maps a stored document row holding its type, owning person id, exclusion flag and attribute
 * values. DocumentoHelper fills Valores from a typed document's marked properties and reads them
 * back again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCDocu")]
    public class Documento : IEntity, IDelEntity
    {
        [Column("IdDocu")]
        public int Id { get; set; }

        [Description("Tipo")]
        [Column("IdTipo")]
        public EnumTipoDocumento Tipo { get; set; }

        [Column("IdPess")]
        public int IdPessoa { get; set; }

        [Column("IsExcl")]
        public bool IsExcluido { get; set; }

        [Description("Pessoa")]
        [ForeignKey("IdPessoa")]
        public virtual Pessoa Pessoa { get; set; }

        [LazyLoad]
        [Description("Documentos")]
        public virtual ICollection<DocumentoAtributoValor> Valores { get; set; }
    }
}
