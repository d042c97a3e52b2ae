using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Instituicao"/>.
    /// </summary>
    public interface IInstituicaoRepository : IRepository<Instituicao>
    {
        /// <summary>
        /// Obtém a primeira instituição cadastrada; null quando não há nenhuma.
        /// </summary>
        Instituicao Obter();
    }
}
