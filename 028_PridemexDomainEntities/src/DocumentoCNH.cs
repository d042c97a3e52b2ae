/*
 * A CNH document. The constructor fixes Tipo to CNH, and each property carries the
 * EnumTipoAtributoDocumento kind it stands for through AtributoDocumento.
 */
using System;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class DocumentoCNH : BaseDocumento
    {
        public DocumentoCNH()
        {
            Tipo = EnumTipoDocumento.CNH;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public String Numero { get; set; }

        [AtributoDocumento(EnumTipoAtributoDocumento.DataValidade)]
        public String DataValidade { get; set; }

        [AtributoDocumento(EnumTipoAtributoDocumento.DataEmissao)]
        public DateTime DataEmissao { get; set; }
    }
}
