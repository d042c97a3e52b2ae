/*
 * Returns subfunction codes and names from the accounting connection chosen for the requested
 * year, sorted by code.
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
    public class SubFuncaoRepository: EntityRepository<SubFuncao>, ISubFuncaoRepository
    {
        private SqlConnection _conn = null;

        public IList<SubFuncao> Listar(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            // Rows are limited to the largest cd_Exercicio in CONTSubFuncao, not to exercicio,
            // which only picks the connection; an empty table yields an empty list.
            var sql = @"
                SELECT	cd_SubFuncao    AS Codigo
		                , ds_SubFuncao  AS Nome
                FROM	CONTSubFuncao
                WHERE	cd_Exercicio = (SELECT MAX(cd_Exercicio) FROM CONTSubFuncao)
                ORDER BY	cd_SubFuncao";

            var result = _conn.Query<SubFuncao>(sql);

            return result.ToList();
        }
    }
}
