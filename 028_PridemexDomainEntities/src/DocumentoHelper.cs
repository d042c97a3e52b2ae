using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Entities
{
    public static class DocumentoHelper
    {
        public static T ObterDocumento<T>(this ICollection<Documento> documentos)
            where T : IDocumento
        {           
            // The new instance supplies the Tipo to search for. It is returned as is, not null,
            // when no record matches.
            var doc = Reflector.CreateInstance<T>();

            if (doc.IsNotNull() && documentos.IsNotNull() && documentos.Count > 0)
            {
                var documento = documentos.FirstOrDefault(x => x.Tipo == doc.Tipo);

                if (documento.IsNotNull())
                {
                    doc = documento.ToDocumento<T>();
                }
            }

            return doc;
        }

        public static Documento ToDocumento(this IDocumento documento)
        {         
            var doc = new Documento();

            doc.IdPessoa = documento.IdPessoa;
            doc.Tipo = documento.Tipo;
            doc.Valores = new List<DocumentoAtributoValor>();

            var properties = documento.GetPropertiesWith<AtributoDocumentoAttribute>();

            foreach (var prop in properties)
            {
                var valor = new DocumentoAtributoValor();
                var att = prop.GetAttribute<AtributoDocumentoAttribute>();

                if (att != null)
                {                   
                    valor.Atributo = new DocumentoAtributo { TipoDocumento = doc.Tipo, Nome = att.TipoAtributo};
                    valor.Valor = documento.GetPropertyValue<string>(prop.Name, string.Empty);
                }

                doc.Valores.Add(valor);
            }

            return doc;
        }

        public static T ToDocumento<T>(this Documento documento)
            where T : IDocumento
        {
            var doc = Reflector.CreateInstance<T>();

            var properties = doc.GetPropertiesWith<AtributoDocumentoAttribute>();

            foreach (var prop in properties)
            {
                var att = prop.GetAttribute<AtributoDocumentoAttribute>();

                if (att.IsNotNull())
                {
                    // Only the first value with a matching name is used. When none matches, the
                    // property keeps the default of a fresh instance.
                    var valor = documento.Valores
                        .FirstOrDefault(x => x.Atributo.Nome == att.TipoAtributo);

                    if (valor != null)
                    {
                        var value = ConvertHelper.ConvertToType(valor.Valor, prop.PropertyType);

                        doc.SetPropertyValue(prop.Name, value);
                    }
                }
            }

            return doc;
        }

        public static void Adicionar(this ICollection<Documento> documentos, IDocumento documento)
        {
            if (documentos == null)
            {
                documentos = new List<Documento>();
            }

            var doc = documento.ToDocumento();

            var atual = documentos.FirstOrDefault(x => x.Tipo == doc.Tipo);

            if (atual != null)
            {
                // Copying the existing Id makes the replacement stand for the same stored row
                // rather than a new one.
                doc.Id = atual.Id;
                documentos.Remove(atual);
            }

            documentos.AddUnique(doc);
        }
    }
}
