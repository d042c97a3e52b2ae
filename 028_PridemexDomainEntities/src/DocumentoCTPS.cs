/*
 * Defines a BaseDocumento subtype for CTPS, tagging its attributes with AtributoDocumento by enum
 * type or by the literal name UF.
 */
using System;

namespace Pridemex.Domain.Entities {
    [Serializable]
    public class DocumentoCTPS : BaseDocumento {
        /// <summary>
        /// Sets the inherited Tipo so each new instance identifies as CTPS.
        /// </summary>
        public DocumentoCTPS() {
            Tipo = EnumTipoDocumento.CTPS;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }

        [AtributoDocumento(EnumTipoAtributoDocumento.DataEmissao)]
        public DateTime DataEmissao { get; set; }

        [AtributoDocumento(EnumTipoAtributoDocumento.Serie)]
        public string Serie { get; set; }

        [AtributoDocumento("UF")]
        public string UF { get; set; }
    }
}
