/*
 * Lists programs from the accounting database chosen by the year, keeping only those of the newest
 * planning movement, ordered by program code.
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
    public class ProgramaRepository : EntityRepository<Programa>, IProgramaRepository
    {
        private SqlConnection _conn;

        public IList<Programa> Listar(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // The movement filter takes the maximum id over the whole table, so older movements
            // are excluded. If the table is empty, the list is empty.
            const string sql = @"
                SELECT	id_Programa     AS Id
		                , cd_Programa   AS Codigo
		                , nm_Programa   AS Nome
                FROM	CONTPrograma
                WHERE	id_PlanejamentoMovimento = (SELECT MAX(id_PlanejamentoMovimento) FROM CONTPrograma)
                ORDER BY	cd_Programa";

            return _conn.Query<Programa>(sql).ToList();
        }
    }
}
