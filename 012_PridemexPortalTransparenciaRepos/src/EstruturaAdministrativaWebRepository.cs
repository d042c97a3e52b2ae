/*
 * Lists the distinct first-level structures from FOLHEstrutura, reached through
 * id_EstruturaAdministrativaNivel1, that have at least one FOLHServidor row linked to a
 * PRIDEMEXPessoa, reading from the Folha server.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class EstruturaAdministrativaWebRepository : EntityRepository<EstruturaAdministrativa>, IEstruturaAdministrativaWebRepository
    {
        private SqlConnection _conn;

        public override IList<EstruturaAdministrativa> Listar()
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);
            // DISTINCT collapses the many servidor rows per structure into one Codigo and
            // Descricao pair. Only FOLHEstruturaAdministrativa rows with cd_Sr = '0' qualify, and
            // there is no ORDER BY.
            var estruturaAdministrativa = this._conn.Query<EstruturaAdministrativa>(@"
                SELECT  DISTINCT
                        E.cd_Estrutura              as Codigo
					   ,E.nm_Estrutura              as Descricao
                FROM    FOLHServidor S 
                        INNER JOIN PRIDEMEXPessoa P ON P.id_Pessoa=S.id_Pessoa
                        INNER JOIN FOLHEstruturaAdministrativa EA ON EA.id_EstruturaAdministrativa=S.id_EstruturaAdministrativa AND EA.cd_Sr='0'
                        INNER JOIN FOLHEstrutura E ON E.id_Estrutura=EA.id_EstruturaAdministrativaNivel1");

            return estruturaAdministrativa.ToList();

        }
    }
}
