/*
 * Base for a person's documents: its id, the owning person's id and a Tipo that the document
 * subclasses here fix in their constructors.
 */
using System;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class BaseDocumento : IDocumento
    {
        public Int32 Id { get; set; }
        public Int32 IdPessoa { get; set; }
        public EnumTipoDocumento Tipo { get; set; }
    }
}
