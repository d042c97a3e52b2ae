/*
 * Reads the single Periodo record through the generic repository.
 */
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Repository
{
    public class PeriodoRepository : EntityRepository<Periodo>, IPeriodoRepository
    {
        public Periodo Obter()
        {
            // Loads all rows and returns the first, or null when the table is empty.
            var result = Query().ToList();
            if (result.Count > 0)
                return result.FirstOrDefault();
            else
                return null;
        }
    }
}
