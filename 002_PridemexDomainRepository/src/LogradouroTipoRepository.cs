/*
 * Finds a LogradouroTipo whose CodDNE equals the given string exactly, returning the first hit or
 * the default when none matches.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;
using System.Linq;

namespace Pridemex.Domain.Repository
{
    public class LogradouroTipoRepository : EntityRepository<LogradouroTipo>, ILogradouroTipoRepository
    {
        public LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo)
        {
            return Query().Where(x => x.CodDNE == codigo).FirstOrDefault();
        }
    }
}
