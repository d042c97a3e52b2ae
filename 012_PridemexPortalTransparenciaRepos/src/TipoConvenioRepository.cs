/*
 * Lists agreement types from the accounting database chosen by exer, with Dapper mapping
 * cd_conveniotipo and nm_conveniotipo onto Codigo and Descricao.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Core;
using System.Data.SqlClient;
using Pridemex.NewFramework;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class TipoConvenioRepository : EntityRepository<TipoConvenio>, ITipoConvenioRepository
    {
        private SqlConnection _conn;
        private SqlCommand _cmmd;

        public IList<TipoConvenio> Listar(int exer)
        {
            // The connection is resolved on every call and kept in the field, replacing any
            // earlier one.
            _conn = Pridemex.PortalTransparencia.Core.ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exer);

            // Returns all rows in whatever order the database gives them. An empty table yields an
            // empty list.
            var query = _conn.Query<TipoConvenio>(@"
                                                SELECT
                                                 cd_conveniotipo AS Codigo
                                                ,nm_conveniotipo AS Descricao
                                                FROM contconveniotipo").ToList();

            return query;
        }

    }
}
