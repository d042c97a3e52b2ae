/*
 * Models an IM document as a BaseDocumento that holds one number string, and the constructor fixes
 * Tipo to IM so every new instance starts typed.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Documento de Inscrição Municipal - Inscrição Municipal
    /// </summary>
    [Serializable()]
    public class DocumentoIM : BaseDocumento {
        
        public DocumentoIM() {
            Tipo = EnumTipoDocumento.IM;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }
    }
}
