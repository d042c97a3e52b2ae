/*
 * Models an IE document as a BaseDocumento that holds one number string, with its type set when
 * the object is built.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Documento de Inscrição Estadual - Inscrição Estadual
    /// </summary>
    [Serializable()]
    public class DocumentoIE : BaseDocumento {

        public DocumentoIE() {
            Tipo = EnumTipoDocumento.IE;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }
    }
}
