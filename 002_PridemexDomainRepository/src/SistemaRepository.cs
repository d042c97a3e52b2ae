/*
 * Finds a Sistema by its Codigo, an exact string match. Returns the first match, or null when no
 * Sistema has that code.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using System;
using System.Linq;

namespace Pridemex.Domain.Repository
{
    public class SistemaRepository : EntityRepository<Sistema>, ISistemaRepository
    {
        public Sistema Obter(String cod)
        {
            return this.Query(x => x.Codigo == cod).FirstOrDefault();
        }
    }
}
