/*
 * Returns the organs in the accounting database for the chosen year, each with id, code and name,
 * sorted by code.
 */
using System.Collections.Generic;
using System.Linq;  
using System.Data.SqlClient;

using Dapper;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    /// <summary>
    /// Reads the organs of the highest planning movement.
    /// </summary>
    public class OrgaoRepository : EntityRepository<Orgao>, IOrgaoRepository
    {
        private SqlConnection _conn = null;
        private SqlCommand _cmmd = null;

        public IList<Orgao> Listar(int exercicio)
        {
            // exercicio only selects the connection; the SQL itself has no year filter.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // The subquery takes the highest id_PlanejamentoMovimento over all of CONTOrgao, so
            // organs tied only to earlier movements are left out.
            var sql = @"
                SELECT	id_Orgao    AS Id
		                , cd_Orgao  AS Codigo
		                , nm_Orgao  AS Nome
                FROM	CONTOrgao
                WHERE	id_PlanejamentoMovimento = (SELECT MAX(id_PlanejamentoMovimento) FROM CONTOrgao)
                ORDER BY	cd_Orgao";

            var result = _conn.Query<Orgao>(sql);

            return result.ToList();
        }
    }
}
