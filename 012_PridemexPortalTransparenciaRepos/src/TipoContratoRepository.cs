/*
 * Lists every contract type, with code and description, from the purchasing database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using Pridemex.Foundation.Core.Data;
using Dapper;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class TipoContratoRepository: EntityRepository<TipoContrato>, ITipoContratoRepository
    {
        private SqlConnection _conn = null;
        private SqlCommand _cmmd = null;

        /// <summary>
        /// As an override of the base repository's Listar, this query also runs when callers hold
        /// the object as EntityRepository&lt;TipoContrato&gt;; the query has no filter, so all rows
        /// return.
        /// </summary>
        public override IList<TipoContrato> Listar()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            var sql = @"
                SELECT  cd_tipocontrato AS Codigo
                        , ds_tipocontrato AS Descricao
                FROM    COMPTiposContrato";

            var result = _conn.Query<TipoContrato>(sql);

            return result.ToList();
        }
    }
}
