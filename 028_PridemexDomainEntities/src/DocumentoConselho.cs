/*
 * A council registration document. The constructor fixes Tipo to Conselho, and each property is
 * tagged with AtributoDocumento to name the attribute it holds.
 */
using System;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class DocumentoConselho : BaseDocumento
    {
        public DocumentoConselho()
        {
            Tipo = EnumTipoDocumento.Conselho;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public String Numero { get; set; }

        [AtributoDocumento(EnumTipoAtributoDocumento.DataEmissao)]
        public DateTime Data { get; set; }

        /// <summary>
        /// Unlike Numero and Data, these two tags name their attribute with a text label rather
        /// than an EnumTipoAtributoDocumento value.
        /// </summary>
        [AtributoDocumento("ESTADO EMISSOR")]
        public EnumTipoEstado EstadoEmissor { get; set; }

        [AtributoDocumento("TIPO")]
        public EnumTipoConselho TipoConselho { get; set; }
    }
}
