/*
 * Loads the list of actions from the accounting database selected by the given year, returning
 * only rows of the newest planning movement, sorted by action code.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class AcaoRepository : EntityRepository<Acao>, IAcaoRepository
    {
        private SqlConnection _conn;

        public IList<Acao> Listar(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // The subquery finds the highest planning movement id over the whole table, not per
            // year, so only that movement's actions come back; an empty table yields an empty
            // list.
            const string sql = @"
                SELECT	id_Acao     AS Id
		                , cd_Acao   AS Codigo
		                , nm_Acao   AS Nome
                FROM	CONTAcao
                WHERE	id_PlanejamentoMovimento = (SELECT MAX(id_PlanejamentoMovimento) FROM CONTAcao)
                ORDER BY	cd_Acao";

            return _conn.Query<Acao>(sql).ToList();
        }
    }
}
