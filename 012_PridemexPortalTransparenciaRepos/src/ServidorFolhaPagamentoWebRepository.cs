/*
 * Lists each FOLHServidor code with the nm_Pessoa of its PRIDEMEXPessoa row, ordered by name, from
 * the Folha server.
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
    public class ServidorFolhaPagamentoWebRepository : EntityRepository<ServidorFolhaPagamento>, IServidorFolhaPagamentoWebRepository
    {
        private SqlConnection _conn;

        public override IList<ServidorFolhaPagamento> Listar()
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);
            // The inner join drops servidor rows without a matching pessoa. A pessoa linked to
            // several servidor rows appears once per row, each with its own Codigo.
            var servidores = this._conn.Query<ServidorFolhaPagamento>(@"
                SELECT  S.cd_Servidor   AS Codigo
                        , P.nm_Pessoa	AS Nome
                FROM    FOLHServidor S
                        INNER JOIN PRIDEMEXPessoa P
                            ON S.id_Pessoa = P.id_Pessoa
                ORDER BY	P.nm_Pessoa");

            return servidores.ToList();

        }
    }
}
