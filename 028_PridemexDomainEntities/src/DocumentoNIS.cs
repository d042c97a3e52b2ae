/*
 * A NIS document holding only its number. The constructor sets Tipo to NIS, so the inherited
 * BaseDocumento fields identify it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class DocumentoNIS : BaseDocumento
    {
        public DocumentoNIS()
        {
            Tipo = EnumTipoDocumento.NIS;
        }

        [AtributoDocumento(EnumTipoAtributoDocumento.Numero)]
        public String Numero { get; set; }
    }
}
