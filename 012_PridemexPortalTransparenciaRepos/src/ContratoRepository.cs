/*
 * Serves contract data from the Compras server. Pesquisar filters COMPContratos by a range of
 * start dates, type and supplier, and flags contracts that have amendments. ObterAnexo loads one
 * attachment including its file content, while ListarAnexos lists a contract's attachments without
 * it. ListarExercicios turns the lowest and highest contract year into a descending list of years.
 * Each method replaces the shared _conn field with a fresh connection before querying.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ContratoRepository : EntityRepository<Contrato>, IContratoRepository
    {
        private SqlConnection _conn;
        private SqlCommand _cmmd;


            /// <summary>
            /// Both ends of the range are inclusive on dt_inicio, and a row must also have
            /// dt_inicio before the 'COMP' dt_Atual, so contracts starting on or after that date
            /// stay hidden even inside the range. A zero tipoContrato or codigoFornecedor skips
            /// that filter. If several 'COMP' rows exist, a contract repeats once per row whose
            /// dt_Atual is later. DataAssinatura comes from dt_inicio, the column the date filters
            /// test.
            /// </summary>
            public IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor)
        {

            // The grouped subquery returns one row per contract number and year. A contract
            // 12/2020 with three amendments therefore still appears once, with aditamento = 12,
            // while one without amendments gets 0 through COALESCE.
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            // The inner joins drop any contract that has no matching supplier, status or contract
            // type. They also drop every row when there is no 'COMP' row in PRIDEMEXControlaData.
            string cmmdText =
                        @"
                        SELECT
	                          COALESCE(CA.NR_CONTRATO,0) as aditamento
	                        , C.aa_contrato         AS Ano
	                        , C.nr_contrato         AS Numero
	                        , C.dt_inicio           AS DataAssinatura
	                        , C.cd_tipocontrato     AS TipoContrato
	                        , C.ds_objeto           AS Objeto
	                        , C.dt_contrato         AS DataInicioVigencia
	                        , C.dt_final            AS DataVencimento
	                        , C.cd_fornecedor       AS CodigoFornecedor
	                        , C.vl_total            AS ValorTotal
	                        , C.cd_situacao         AS CodigoSituacao
	                        , F.nr_cgc              AS CNPJCPFFornecedor
	                        , F.nm_fornecedor       AS NomeFornecedor
	                        , CS.ds_situacao        AS Situacao
	                        , TC.ds_tipocontrato    AS Tipo
                        FROM COMPContratos C
	                        INNER JOIN COMPFornecedores F On F.cd_fornecedor = C.cd_fornecedor
	                        INNER JOIN COMPContratosSituacao CS On CS.cd_situacao = C.cd_situacao
	                        INNER JOIN COMPTiposContrato TC On TC.cd_tipocontrato = C.cd_tipocontrato
                            INNER JOIN PRIDEMEXControlaData CD ON CD.sg_Sistema = 'COMP'
	                        LEFT JOIN (
				                        SELECT
				                         NR_CONTRATO
				                        ,AA_CONTRATO
				                        FROM COMPCONTRATOSADITAMENTO 
				                        GROUP BY
				                         NR_CONTRATO
				                        ,AA_CONTRATO
				                        ) AS CA ON 
					                        CA.NR_CONTRATO = C.NR_CONTRATO
				                        AND CA.AA_CONTRATO = C.AA_CONTRATO
                        WHERE
                            dt_inicio < CD.dt_Atual
	                    AND dt_inicio >= @inicial
                        AND dt_inicio <= @final
                        AND (@tipoContrato = 0 OR C.cd_tipocontrato = @tipoContrato)
                        AND (@codigoFornecedor = 0 OR C.cd_fornecedor = @codigoFornecedor)";

            // The SQL has no ORDER BY, so callers receive the contracts in whatever order the
            // server produces.
            var retorno = this._conn.Query<Contrato>(cmmdText, new { inicial = inicial, final = final, tipoContrato = tipoContrato, codigoFornecedor = codigoFornecedor }).ToList();

            return retorno;
        }

        /// <summary>
        /// Only this query selects ar_Arquivo into Arquivo. When no row has the given id,
        /// FirstOrDefault returns default(Anexo).
        /// </summary>
        public Anexo ObterAnexo(int id)
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            string cmmdText =
                    @"
                SELECT  id_ContratoAnexo    AS Id
                        , aa_Contrato       AS Ano
                        , nr_Contrato       AS Numero
                        , dt_Anexo          AS Data
                        , nm_Arquivo        AS Descricao
                        , nm_ArquivoOrigem  AS Nome
                        , ar_Arquivo        AS Arquivo
                FROM    COMPContratoAnexo
                WHERE   id_ContratoAnexo = @id";

            var retorno = this._conn.Query<Anexo>(cmmdText, new { id = id });

            return retorno.FirstOrDefault();


        }

        /// <summary>
        /// Both year and number must match, with no zero wildcard. Arquivo is left out, so a
        /// listing does not carry the file contents; ObterAnexo with an item's Id fetches the
        /// contents.
        /// </summary>
        public IList<Anexo> ListarAnexos(int exercicio, int numero)
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            string cmmdText =
                    @"
                SELECT  id_ContratoAnexo    AS Id
                        , aa_Contrato       AS Ano
                        , nr_Contrato       AS Numero
                        , dt_Anexo          AS Data
                        , nm_Arquivo        AS Descricao
                        , nm_ArquivoOrigem  AS Nome
                FROM    COMPContratoAnexo
                WHERE   aa_contrato = @exercicio
                        AND nr_contrato = @numero";

            var retorno = this._conn.Query<Anexo>(cmmdText, new { exercicio = exercicio, numero = numero });


            return retorno.ToList();

        }

        /// <summary>
        /// Builds the years from highest to lowest contract year. A minimum of 2018 and a maximum
        /// of 2021 give [2021, 2020, 2019, 2018].
        /// </summary>
        public IList<int> ListarExercicios()
        {
            this._conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);
            int? menor = 0;
            int? maior = 0;

            // MIN and MAX over an empty table return NULL, which is why the results are read as
            // int? rather than int.
            var t1 = this._conn.Query<int?>(@"
                SELECT	MIN(aa_Contrato)
                FROM	COMPContratos").FirstOrDefault();
            menor = t1;

            var t2 = this._conn.Query<int?>(@"
                SELECT	MAX(aa_Contrato)
                FROM	COMPContratos").FirstOrDefault();
            maior = t2;

            List<int> lista = new List<int>();

            // When either year is missing, which happens when COMPContratos is empty, an empty
            // list is returned instead of looping.
            if (!menor.HasValue || !maior.HasValue)
                return lista;

            // The loop counts down and includes both ends, so equal minimum and maximum years
            // yield a single entry.
            for (int i = maior.Value; i >= menor; i--)
                lista.Add(i);

            return lista;



        }

    }
}
