/*
 * Models an RA document as a BaseDocumento that holds one number string, and its constructor
 * presets Tipo to RA before any object initializer runs.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Documento do Registro Administrativo - Registro Administrativo
    /// </summary>
    [Serializable()]
    public class DocumentoRA : BaseDocumento
    {
        
        public DocumentoRA() {
            Tipo = EnumTipoDocumento.RA;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }
    }
}
