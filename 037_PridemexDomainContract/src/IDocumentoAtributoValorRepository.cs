using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="DocumentoAtributoValor"/>: um valor por documento e atributo.
    /// </summary>
    public interface IDocumentoAtributoValorRepository : IRepository<DocumentoAtributoValor>
    {
        DocumentoAtributoValor ObterPorTipo(int idDocumento, int idAtributo);
    }
}
