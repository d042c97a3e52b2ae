using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="DocumentoAtributo"/>.
    /// </summary>
    public interface IDocumentoAtributoRepository : IRepository<DocumentoAtributo>
    {
        /// <summary>
        /// Obtém o atributo pelo tipo de documento e nome; null quando não existe.
        /// </summary>
        DocumentoAtributo ObterPorTipo(EnumTipoDocumento tipoDocumento, string tipoAtributo);
    }
}
