/*
 * Returns every payroll employee as code and name from the payroll database, with no filter and no
 * ordering.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using System.Data.SqlClient;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ServidorFolhaPagamentoRepository : EntityRepository<ServidorFolhaPagamento>, IServidorFolhaPagamentoRepository
    {
        private SqlConnection _conn;

        public override IList<ServidorFolhaPagamento> Listar()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // With no ORDER BY, rows come back in whatever order the server chooses.
            const string sql = @"
                SELECT  cd_Funcionario      AS Codigo
                        , nm_Funcionario    AS Nome
                FROM    FOLHFuncionario";

            // The query expression passes each mapped row through unchanged; ToList materialises
            // the results.
            var historico = (from servidore in _conn.Query<ServidorFolhaPagamento>(sql)
                             select servidore).ToList();

            return historico;
        }
    }
}
