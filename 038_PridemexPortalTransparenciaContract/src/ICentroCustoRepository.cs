/*
 * Extends the generic cost-centre repository with one lookup that finds a cost centre by fiscal
 * year and commitment code.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="CentroCusto" />.
    /// </summary>
    public interface ICentroCustoRepository : IRepository<CentroCusto>
    {
        /// <summary>
        /// codigoEmpenhoB defaults to null, so the facade's two-argument call binds to it directly.
        /// </summary>
        CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null);
    }
}
