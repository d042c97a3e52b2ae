/*
 * Looks up an Etnia by its Codigo, returning the first match or the default when none has it.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;
using System.Linq;

namespace Pridemex.Domain.Repository
{
    public class EtniaRepository : EntityRepository<Etnia>, IEtniaRepository
    {
        public Etnia ObterPorCodigo(int codigo)
        {
            return Query(x => x.Codigo == codigo).FirstOrDefault();
        }
    }
}
