/*
 * Reads from the accounting database chosen by exercicio the cost center tied to a commitment,
 * joining the commitment link table with the cost center table and mapping the columns onto
 * CentroCusto through Dapper. Each lookup first resolves a connection for that exercicio and
 * stores it in the shared field.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class CentroCustoRepository : EntityRepository<CentroCusto>, ICentroCustoRepository
    {
        private SqlConnection _conn;

        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        public CentroCusto ObterPorEmpenho(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null)
        {
            ConfigurarConexao(exercicio);

            // A null second code becomes 0, so the filter compares against 0. For example,
            // ObterPorEmpenho(e, 15) filters CD_EMPENHO = 15 AND CD_EMPENHOB = 0.
            if (codigoEmpenhoB == null)
                codigoEmpenhoB = 0;

            // If the connection is closed, Dapper opens it for this query and closes it
            // afterwards.
            var query = _conn.Query<CentroCusto>(@"
                SELECT  CE.CD_CCUSTO    AS Id
                        , DS_CCUSTO     AS Descricao
                        , VL_CCUSTOEMP  AS Valor

                FROM    CONTCCUSTOEMPENHO AS CE
                        INNER JOIN CONTCENTROCUSTO AS CC
                            ON CC.CD_CCUSTO = CE.CD_CCUSTO

                WHERE   CD_EMPENHO = @codigoEmpenho
                        AND CD_EMPENHOB = @codigoEmpenhoB", new { codigoEmpenho, codigoEmpenhoB});

            // Only the first joined row is returned, and no ORDER BY decides which row that is.
            // With no match, the type's default value is returned.
            return query.FirstOrDefault();
        }
    }
}
