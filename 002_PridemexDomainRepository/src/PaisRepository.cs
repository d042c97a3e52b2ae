/*
 * Looks up a country (Pais) by its string code. Returns the first match, or null when none has
 * that code.
 */
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    public class PaisRepository : EntityRepository<Pais>, IPaisRepository
    {
        public Pais ObterPorCodigo(string codigo)
        {
            return this.Query(x => x.Codigo == codigo).FirstOrDefault();
        }
    }
}
