/*
 * Returns all resource destinations (code and name) from the accounting database for the given
 * year, ordered by code.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Core;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class FonteDeRecursoRepository : EntityRepository<FonteDeRecurso>, IFonteDeRecursoRepository
    {
        private SqlConnection _conn;

        public IList<FonteDeRecurso> Listar(int exercicio)
        {
            // The year decides only which connection is opened; the SQL has no year condition.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);

            const string sql = @"
                SELECT	cd_DestinacaoRecurso    AS Codigo
		                , nm_DestinacaoRecurso  AS Nome
                FROM	CONTDestinacaoRecurso
                ORDER BY    cd_DestinacaoRecurso";

            return _conn.Query<FonteDeRecurso>(sql).ToList();
        }
    }
}
