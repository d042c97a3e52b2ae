/*
 * Marks properties of a document class with an attribute name. DocumentoHelper matches this name
 * against stored attribute rows when it converts in either direction.
 */
using System;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public sealed class AtributoDocumentoAttribute : Attribute
    {      
        public string TipoAtributo { get; set; }

        public AtributoDocumentoAttribute(EnumTipoAtributoDocumento tipoAtributo)
        {
            // The enum's description text becomes the key, so both constructors store the same
            // kind of string.
            TipoAtributo = tipoAtributo.GetDescription();
        }

        public AtributoDocumentoAttribute(string tipoAtributo)
        {
            TipoAtributo = tipoAtributo;
        }
    }
}
