using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Sistema"/>.
    /// </summary>
    public interface ISistemaRepository : IRepository<Sistema>
    {
        /// <summary>
        /// Obtém o sistema pelo código; null quando não existe.
        /// </summary>
        Sistema Obter(string cod);
    }
}
