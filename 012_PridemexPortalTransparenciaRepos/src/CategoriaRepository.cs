/*
 * Reads every economic expense category (code and name) from the accounting database chosen by the
 * year, ordered by code.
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
    public class CategoriaRepository : EntityRepository<Categoria>, ICategoriaRepository
    {
        private SqlConnection _conn;

        public IList<Categoria> Listar(int exercicio)
        {
            // The year only picks which accounting connection to use; the query itself has no year
            // filter.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            const string sql = @"
                SELECT	cd_CategoriaEconomicaDespesa    AS Codigo
		                , nm_CategoriaEconomicaDespesa  AS Nome
                FROM	CONTCategoriaEconomicaDespesa
                ORDER BY	cd_CategoriaEconomicaDespesa";

            // Dapper maps columns to Categoria properties by the AS aliases.
            return _conn.Query<Categoria>(sql).ToList();
        }
    }
}
