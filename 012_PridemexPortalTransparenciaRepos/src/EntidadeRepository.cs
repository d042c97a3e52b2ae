/*
 * Looks up the active entity code for one exercise year in the accounting parameters table, using
 * a connection chosen for that year and a parameterized Dapper query.
 */
using System.Data.SqlClient;
using System.Linq;

using Dapper;

using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Repository
{
    public class EntidadeRepository : EntityRepository<Despesa>, IEntidadeRepository
    {
        #region Atributos

        /// <summary>
        /// Replaced on every call, so it holds only the most recent call's connection.
        /// </summary>
        private SqlConnection _conn;

        #endregion

        #region Métodos

        public int ObterEntidadePrincipal(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            var results =
                _conn.Query<int>(
                    @"
                SELECT  DS_VALOR
                FROM    CONTPARAMETROS
                WHERE   CD_PARAMETRO = 'ENTIDADEATIVA'
                        AND CD_EXERCICIO = @exercicio", new { exercicio });

            // Returns 0 when no parameter row exists for the year.
            return results.FirstOrDefault();
        }

        #endregion
    }
}
