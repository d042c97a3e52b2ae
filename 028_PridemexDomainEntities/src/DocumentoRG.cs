/*
 * Defines a BaseDocumento subtype for RG with number, issuing body and issue date, the last two
 * tagged by literal names instead of enum values.
 */
using System;

namespace Pridemex.Domain.Entities {
    [Serializable]
    public class DocumentoRG : BaseDocumento {

        public DocumentoRG() {
            Tipo = EnumTipoDocumento.RG;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public string Numero { get; set; }

        [AtributoDocumento("ORGAO EMISSOR")]
        public string OrgaoEmissor { get; set; }
        
        [AtributoDocumento("DATA EXPEDICAO")]
        public DateTime Data { get; set; }
    }
}
