using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Periodo" />.
    /// </summary>
    public interface IPeriodoRepository : IRepository<Periodo>
    {
        /// <summary>
        /// O período do portal (o primeiro registro).
        /// </summary>
        Periodo Obter();
    }
}
