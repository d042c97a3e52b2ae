/*
 * Declares the repository contract for Vinculo, adding one lookup by exercicio and codigoEmpenho.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Vinculo" />.
    /// </summary>
    public interface IVinculoRepository : IRepository<Vinculo>
    {
        /// <summary>
        /// codigoEmpenhoB defaults to null, so a caller may pass only the first code.
        /// </summary>
        Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null);
    }
}
