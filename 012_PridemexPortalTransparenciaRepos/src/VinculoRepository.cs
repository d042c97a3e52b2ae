/*
 * Fetches the link record of a commitment from the accounting database chosen by exercicio. It
 * joins CONTVINCULOSEMPENHO with CONTVINCULOS to add the link's description and linked amount.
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
    public class VinculoRepository : EntityRepository<Vinculo>, IVinculoRepository
    {
        private SqlConnection _conn;

        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        public Vinculo ObterPorEmpenho(int exercicio, int codigoEmpenho, int? codigoEmpenhoB = null)
        {
            ConfigurarConexao(exercicio);

            // A null second code is treated as 0. For example, ObterPorEmpenho(e, 15) filters
            // CD_EMPENHO = 15 AND CD_EMPENHOB = 0.
            if (codigoEmpenhoB == null)
                codigoEmpenhoB = 0;

            var query = _conn.Query<Vinculo>(@"
                SELECT  VE.CD_VINCULO   AS Id
                        , DS_VINCULO    AS Descricao
                        , VL_VINCULADO  AS Valor

                FROM    CONTVINCULOSEMPENHO VE
                        INNER JOIN CONTVINCULOS C
                            ON C.CD_VINCULO = VE.CD_VINCULO

                WHERE   CD_EMPENHO = @codigoEmpenho
                        AND CD_EMPENHOB = @codigoEmpenhoB", new { codigoEmpenho, codigoEmpenhoB});

            // Only the first matching link is returned, even when a commitment has several. With
            // no match, the type's default value is returned.
            return query.FirstOrDefault();
        }
    }
}
