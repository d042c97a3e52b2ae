namespace Pridemex.Domain.Entities {
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Documento do Tí­tulo de Eleitor - Documento do Tí­tulo de Eleitor
    /// </summary>
    [Serializable()]
    public class DocumentoTE : BaseDocumento {

        /// <summary>
        /// The constructor fixes Tipo, so every new instance is marked as a TE document.
        /// </summary>
        public DocumentoTE() {
            Tipo = EnumTipoDocumento.TE;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }

        /// <summary>
        /// Zona and Secao are keyed by the literal names "ZONA" and "SECAO" rather than by an enum
        /// value, so renaming those strings changes the keys.
        /// </summary>
        [AtributoDocumento("ZONA")]
        public string Zona { get; set; }

        [AtributoDocumento("SECAO")]
        public string Secao { get; set; }
    }
}
