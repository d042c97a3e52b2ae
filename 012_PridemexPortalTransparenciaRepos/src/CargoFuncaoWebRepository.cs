/*
 * Reads every row of FOLHCargoFuncao from the Folha server as CargoFuncao items ordered by
 * cd_CargoFuncao, with Descricao taken from nm_CargoFuncao.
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
    public class CargoFuncaoWebRepository : EntityRepository<CargoFuncao>, ICargoFuncaoWebRepository
    {
        private SqlConnection _conn;

        public override IList<CargoFuncao> Listar()
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);
            // This differs from CargoFuncaoRepository only in the Descricao source: nm_CargoFuncao
            // here, ds_CargoFuncao there.
            var cargo = this._conn.Query<CargoFuncao>(@"
                SELECT	cd_CargoFuncao      AS Codigo
		                , nm_CargoFuncao    AS Descricao
                FROM	FOLHCargoFuncao
                ORDER BY	cd_CargoFuncao");

            return cargo.ToList();

        }
    }
}
