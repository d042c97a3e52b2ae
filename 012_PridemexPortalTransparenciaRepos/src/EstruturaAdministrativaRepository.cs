/*
 * Lists administrative divisions (code and description) from the payroll database, keeping only
 * the newest year and the deepest structure level, sorted by name.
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
    public class EstruturaAdministrativaRepository : EntityRepository<EstruturaAdministrativa>, IEstruturaAdministrativaRepository
    {
        private SqlConnection _conn;

        public override IList<EstruturaAdministrativa> Listar()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // Both maxima are computed separately over the whole table. If the highest level never
            // appears in the highest year, the result is empty.
            const string sql = @"
                SELECT	cd_DivAdm   AS Codigo
		                , nm_DivAdm AS Descricao
                FROM	FOLHDivAdm
                WHERE	aa_exercicio = (select MAX(aa_exercicio) from FOLHDivAdm)
		                AND cd_NivelEstrut = (select MAX(cd_NivelEstrut) from FOLHDivAdm)
                ORDER BY	nm_DivAdm";

            // The query expression only selects each mapped row unchanged before materialising the
            // list.
            var hist = (from estruturas in _conn.Query<EstruturaAdministrativa>(sql)
                        select estruturas).ToList();

            return hist;
        }
    }
}
