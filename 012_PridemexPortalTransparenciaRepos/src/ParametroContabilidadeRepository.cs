/*
 * Fetches one ParametroContabilidade row by exercicio and parameter code, using a connection
 * chosen for that exercicio and Dapper mapping.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using System.Data.SqlClient;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ParametroContabilidadeRepository : Foundation.Core.Data.EntityRepository<ParametroContabilidade>,
        IParametroContabilidadeRepository
    {
        /// <summary>
        /// Each ObterPorParam call overwrites this field, so it holds only the latest call's
        /// connection.
        /// </summary>
        private SqlConnection _conn;

        public ParametroContabilidade ObterPorParam(int exercicio, string param)
        {
            // The server comes from exercicio, so each lookup queries the database for that
            // exercicio.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
            // The aliases must match the ParametroContabilidade property names, because Dapper
            // maps result columns to properties by name.
            var parametros = _conn.Query<ParametroContabilidade>(@"
                SELECT  CD_PRIDEMEX        AS ID
                        , CD_EXERCICIO  AS EXERCICIO
                        , CD_Parametro  AS PARAM
                        , DS_VALOR      AS VALOR
                FROM    CONTParametros
                WHERE   CD_Parametro = @param
                        AND CD_EXERCICIO = @exercicio", new { param = param, exercicio = exercicio });
            // CD_Parametro and CD_EXERCICIO are filtered. The first matching row is returned,
            // and the result is null when there is none.
            return parametros.FirstOrDefault();
        }

    }
}
