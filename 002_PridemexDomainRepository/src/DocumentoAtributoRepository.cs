using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    /// <summary>
    /// Repository for DocumentoAtributo records, looked up by document type and attribute name.
    /// </summary>
    public class DocumentoAtributoRepository : EntityRepository<DocumentoAtributo>, IDocumentoAtributoRepository
    {
        #region Implementation of IDocumentoAtributoRepository

        /// <summary>
        /// Obtém um documento atributo a partir do seu tipo.
        /// </summary>
        /// <param name="tipoDocumento">Tipo do documento a ser buscado.</param>
        /// <param name="tipoAtributo">Tipo do atributo a ser buscado.</param>
        /// <returns>Instância correspondente do documento atributo.</returns>
        public DocumentoAtributo ObterPorTipo(EnumTipoDocumento tipoDocumento, string tipoAtributo)
        {
            // Both enum values are cast to int, so the match is on the numeric value of the type.
            // The attribute name must match Nome exactly.
            var query = Query((x) => (int)x.TipoDocumento == (int)tipoDocumento && x.Nome == tipoAtributo);
            // Returns null when no attribute matches both conditions.
            return query.FirstOrDefault();
        }

        #endregion
    }
}
