using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Consulta de <see cref="Sistema"/>.
    /// </summary>
    public interface ISistemaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Obtém o sistema pelo código (sigla); null quando não existe.
        /// </summary>
        Sistema Obter(string cod);
    }
}
