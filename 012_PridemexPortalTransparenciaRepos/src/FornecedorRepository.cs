/*
 * Lists suppliers from the accounting database chosen by exercicio: all of them, only those
 * referenced by agreements, or only those with advance-payment commitments. Each method resets the
 * shared connection and lets Dapper map CD_FORNECEDOR, DS_CGC and DS_NOME onto ID, CNPJ and
 * Descricao. The exercicio value only picks the connection; none of the queries filter on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class FornecedorRepository : EntityRepository<Fornecedor>, IFornecedorRepository
    {
        private SqlConnection _conn;

        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        /// <summary>
        /// Returns every row of CONTFORNECEDORES, with no ordering.
        /// </summary>
        public IList<Fornecedor> Listar(int exercicio)
        {
            ConfigurarConexao(exercicio);

            var query = _conn.Query<Fornecedor>(@"
                SELECT  CD_FORNECEDOR   AS ID
                        , DS_CGC        AS CNPJ
                        , DS_NOME       AS Descricao

                FROM    CONTFORNECEDORES");

            return query.ToList();
        }

        public IList<Fornecedor> ListarFornecedorComConvenio(int exercicio)
        {
            ConfigurarConexao(exercicio);

            // The IN subquery yields each supplier once even when it has several agreements.
            // Suppliers without any agreement are left out.
            var query = _conn.Query<Fornecedor>(@"
                SELECT    CONTFORNECEDORES.CD_FORNECEDOR AS ID
                        , CONTFORNECEDORES.DS_CGC        AS CNPJ
                        , CONTFORNECEDORES.DS_NOME       AS Descricao
                FROM    CONTFORNECEDORES
                WHERE 
                    CD_FORNECEDOR IN (
                                        SELECT 
                                        CD_FORNECEDOR
                                        FROM CONTCONVENIO)");

            return query.ToList();
        }

        public IList<Fornecedor> ListarFornecedorComAdiantamento(int exercicio)
        {
            ConfigurarConexao(exercicio);

            // A supplier qualifies when at least one of its commitments has FL_ADIANTAMENTO equal
            // to 'S'. Any other flag value excludes that commitment.
            var query = _conn.Query<Fornecedor>(@"
                SELECT    CONTFORNECEDORES.CD_FORNECEDOR AS ID
                        , CONTFORNECEDORES.DS_CGC        AS CNPJ
                        , CONTFORNECEDORES.DS_NOME       AS Descricao
                FROM    CONTFORNECEDORES
                WHERE 
                    CD_FORNECEDOR IN (
                                        SELECT 
                                        CD_FORNECEDOR
                                        FROM CONTEMPENHOS
                                        WHERE
                                        FL_ADIANTAMENTO = 'S')");

            return query.ToList();
        }
    }
}
