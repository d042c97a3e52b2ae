using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Documento"/>: um documento por pessoa e tipo.
    /// </summary>
    public interface IDocumentoRepository : IRepository<Documento>
    {
        Documento ObterPorTipo(int idPessoa, EnumTipoDocumento tipo);
    }
}
