/*
 * Defines a BaseDocumento subtype whose constructor sets Tipo to PIS and which carries only a
 * Numero attribute.
 */
using System;

namespace Pridemex.Domain.Entities {
    [Serializable]
    public class DocumentoPIS : BaseDocumento {
        public DocumentoPIS() {
            Tipo = EnumTipoDocumento.PIS;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }
    }
}
