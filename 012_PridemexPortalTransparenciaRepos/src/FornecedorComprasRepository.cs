/*
 * Reads every supplier in the purchasing database and returns them as a list, mapping the code,
 * tax registration number and name columns onto FornecedorCompras by Dapper's matching of column
 * aliases to properties.
 */
using System.Collections.Generic;
using System.Linq;  
using System.Data.SqlClient;

using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Core;
using Dapper;

using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class FornecedorComprasRepository: EntityRepository<FornecedorCompras>, IFornecedorComprasRepository
    {        
        private SqlConnection _conn = null;

        public IList<FornecedorCompras> Listar()
        {
            // A new connection is fetched into the field on each call, and the query has no WHERE,
            // so every row of COMPFornecedores comes back.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            var query = @"
                SELECT  cd_fornecedor   AS Id
                        , nr_cgc        AS CNPJ
                        , nm_fornecedor AS Descricao
                FROM    COMPFornecedores";

            var result = _conn.Query<FornecedorCompras>(query);

            return result.ToList();
        }
    }
}
