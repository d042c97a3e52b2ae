/*
 * Repository for BancoDados entities whose one addition over the inherited entity repository
 * returns, as a list, every record whose IdServidor equals the given id.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Data.SqlClient;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class BancoDadosRepository : Pridemex.Foundation.Core.Data.EntityRepository<BancoDados>,
        IBancoDadosRepository
    {
        public IList<BancoDados> ListarPorServidor(int idServidor)
        {
            return this.Query(x => x.IdServidor == idServidor).ToList();
        }
    }
}
