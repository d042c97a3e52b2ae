/*
 * Reads every row of FOLHCargoFuncao through the connection that ServidorHelper returns for
 * EnumTipoServidor.Folha, and maps cd_CargoFuncao to Codigo and ds_CargoFuncao to Descricao, in
 * code order.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class CargoFuncaoRepository : EntityRepository<CargoFuncao>, ICargoFuncaoRepository
    {
        private SqlConnection _conn;

        public override IList<CargoFuncao> Listar()
        {
            // The field is overwritten on each call, so it only holds the connection of the latest
            // Listar.
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);
            var cargo = this._conn.Query<CargoFuncao>(@"
                SELECT	cd_CargoFuncao      AS Codigo
		                , ds_CargoFuncao    AS Descricao
                FROM	FOLHCargoFuncao
                ORDER BY	cd_CargoFuncao");

            return cargo.ToList();

        }
    }
}
