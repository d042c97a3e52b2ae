/*
 * Queries the purchasing database for tender records, the span of tender years, tender attachments
 * and winning suppliers. Each public method first sets the connection field and then runs one
 * parameterised Dapper query, except ListarExercicios, which runs two. Pesquisar unions tenders
 * with qualifying direct orders and then appends at most one outer status filter. ListarAnexos
 * returns attachment metadata without file contents, and ObterAnexo fetches one attachment by id
 * with its contents.
 */
using System;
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
    public class LicitacaoRepository: EntityRepository<Licitacao>, ILicitacaoRepository
    {        
        /// <summary>
        /// Overwritten at the start of every method with a purchasing-server connection; no method
        /// relies on a value left by another.
        /// </summary>
        private SqlConnection _conn = null;

        public IList<Licitacao> Pesquisar(DateTime inicial, DateTime final, EnumModalidade modalidade, EnumStatusLicitacao status, int fornecedor)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            // When the sigla is empty, the @m = '' test in both branches passes for every row, so
            // no modality filter applies.
            var m = modalidade.GetSigla();
            // The first branch reads COMPLicitacao and keeps a tender only if its key, built as
            // number/year/modality such as 12/2023/ followed by the modality code, appears among
            // the supplier links for the requested supplier. The second reads comppedidos rows
            // with no tender number and nr_Ordem 0 for four fixed modality codes. Both drop rows
            // dated on or after the COMP control date, and UNION ALL keeps duplicates across
            // branches. Objeto falls back from tender text to quotation text to 'Processo ' plus
            // the process number, e.g. 'Processo 345'.
            var sql = @"
                        SELECT * FROM (
                            SELECT                    
                              L.nr_processo     AS Processo
                            , L.nr_licitacao    AS Numero
                            , L.aa_licitacao    AS Ano
                            , L.dt_abertura     AS DataAbertura
                            , L.cd_modalidade   AS CodigoModalidade
                            , M.ds_modalidade   AS DescricaoModalidade
                            , coalesce(L.ds_objeto, c.ds_objeto, 'Processo ' + cast(L.nr_processo as varchar))  AS Objeto
                            , L.fl_status       AS FlStatus
                            , L.fl_finalizado   AS IsFinalizado
                            FROM COMPLicitacao L
                                INNER JOIN COMPModalidades M On L.cd_modalidade = M.cd_modalidade
                                INNER JOIN PRIDEMEXControlaData CD ON CD.sg_Sistema = 'COMP'
                                left  join compcotacao c on l.cd_pridemex = c.cd_pridemex and l.aa_cotacao = c.aa_cotacao and l.nr_cotacao = c.nr_cotacao
                            WHERE
                                (L.dt_Abertura IS NULL OR L.dt_Abertura < CD.dt_Atual)
                            AND L.dt_licitacao >= @inicial
                            AND L.dt_licitacao <= @final
                            AND L.aa_licitacao = @ano
                            AND (@m = '' OR L.cd_modalidade = @m)
                            AND CAST(L.nr_Licitacao AS VARCHAR) 
                                + '/' + CAST(L.aa_Licitacao AS VARCHAR)
                                + '/' + L.cd_Modalidade IN (    
							                                            SELECT CAST(LC.nr_Licitacao AS VARCHAR) + '/' + CAST(LC.aa_Licitacao AS VARCHAR) + '/' + LC.cd_Modalidade 
							                                            FROM COMPLICITACAOFORNECEDORES LC
							                                            WHERE cd_Fornecedor = @fornecedor OR @fornecedor = 0
							                                            )

                            UNION ALL

                            SELECT DISTINCT              
                              L.nr_processo     AS Processo
                            , L.nr_licitacao    AS Numero
                            , L.aa_licitacao    AS Ano
                            , L.dt_pedido       AS DataAbertura
                            , L.cd_modalidade   AS CodigoModalidade
                            , M.ds_modalidade   AS DescricaoModalidade
                            , COALESCE(CAST(L.ds_objeto AS VARCHAR), 'Processo ' + cast(L.nr_processo as varchar))  AS Objeto
                            , L.cd_Status       AS FlStatus
                            , L.fl_emitido      AS IsFinalizado
                            FROM comppedidos L
                                INNER JOIN COMPModalidades M On L.cd_modalidade = M.cd_modalidade
                                INNER JOIN PRIDEMEXControlaData CD ON CD.sg_Sistema = 'COMP'
                            WHERE
                                (dt_pedido IS NULL OR dt_pedido < CD.dt_Atual)
                            AND dt_pedido >= @inicial
                            AND dt_pedido <= @final
                            AND aa_licitacao = @ano
                            AND (@m = '' OR L.cd_modalidade = @m)
                            AND L.cd_modalidade in ('DISP','IN-G','IS-C','IS-O')
                            AND L.nr_Licitacao is null
                            AND L.nr_Ordem = 0
                            AND (L.cd_Fornecedor = @fornecedor OR @fornecedor = 0)
                        ) AS LIC";

            // The status filter is applied to the outer derived table, so it covers both branches
            // at once. Indefinido appends nothing, and each branch appends a single WHERE.
            if (status != EnumStatusLicitacao.Indefinido)
            {
                if (status == EnumStatusLicitacao.EmAberto)
                    sql += " WHERE (flstatus IS NULL OR flstatus = '')";

                if (status == EnumStatusLicitacao.Encerrada)
                    sql += " WHERE flstatus IN ('F', 'K')";

                if (status == EnumStatusLicitacao.Revogada)
                    sql += " WHERE flstatus IN ('J', 'P')";
            }

            // ano comes from inicial.Year, so both branches also require the record's year to
            // equal the start year; a range that begins in one year and ends in the next returns
            // only records of the first year.
            var result = _conn.Query<Licitacao>(sql, new { inicial, final, ano = inicial.Year, m, fornecedor });

            return result.ToList();
        }

        /// <summary>
        /// Builds the tender years from the lowest to the highest aa_Licitacao, newest first,
        /// including years in between that have no tender; for example, a min of 2019 and a max of
        /// 2022 give 2022, 2021, 2020, 2019.
        /// </summary>
        public IList<int> ListarExercicios()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            // The zero starting values are replaced by the query results below.
            int? min = 0;
            int? max = 0;

            var query01 = @"
                SELECT	MIN(aa_Licitacao)
                FROM	COMPLicitacao";

            var result01 = _conn.Query<int?>(query01);

            // MIN over an empty table returns one NULL row, so min becomes null rather than 0.
            min = result01.FirstOrDefault();

            var query02 = @"
                SELECT	MAX(aa_Licitacao)
                FROM	COMPLicitacao";

            var result02 = _conn.Query<int?>(query02);

            max = result02.FirstOrDefault();

            var result = new List<int>();

            // If either bound is null, the loop is skipped and an empty list is returned.
            if (min != null && max != null)
            {
                for (int i = max.Value; i >= min.Value; i--)
                {
                    result.Add(i);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads one attachment by its id, including the ar_Arquivo file contents that ListarAnexos
        /// leaves out.
        /// </summary>
        public Anexo ObterAnexo(int id)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            var sql = @"
                SELECT  id_LicitacaoAnexo   AS Id
                        , aa_Licitacao      AS Ano
                        , nr_Licitacao      AS Numero
                        , dt_Anexo          AS Data
                        , nm_Arquivo        AS Descricao
                        , nm_ArquivoOrigem  AS Nome
                        , dt_Publicacao     AS DataPublicacao
                        , ar_Arquivo        AS Arquivo
                FROM    COMPLicitacaoAnexo
                WHERE   id_LicitacaoAnexo = @id";

            var result = _conn.Query<Anexo>(sql, new { id });

            // FirstOrDefault yields the type's default value when no attachment has this id.
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Lists attachment metadata for one tender identified by year, number and modality code;
        /// Arquivo is not selected, so it keeps its default on every item, and contents come
        /// through ObterAnexo.
        /// </summary>
        public IList<Anexo> ListarAnexos(int exercicio, int numero, string codigoModalidade)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            var sql = @"
                SELECT  id_LicitacaoAnexo   AS Id
                        , aa_Licitacao      AS Ano
                        , nr_Licitacao      AS Numero
                        , dt_Anexo          AS Data
                        , nm_Arquivo        AS Descricao
                        , nm_ArquivoOrigem  AS Nome
                        , dt_Publicacao     AS DataPublicacao
                FROM    COMPLicitacaoAnexo
                WHERE   aa_Licitacao = @exercicio
                        AND nr_Licitacao = @numero
                        AND cd_modalidade = @codigoModalidade";

            var result = _conn.Query<Anexo>(sql, new { exercicio, numero, codigoModalidade });

            return result.ToList();
        }

        /// <summary>
        /// Returns the name and registration number of suppliers flagged as winners on at least one
        /// item of the given tender whose disqualification flag is null or empty.
        /// </summary>
        public IList<FornecedorCompras> ListarVencedores(int ano, int numero, string modalidade)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Compras);

            // DISTINCT collapses a supplier that won several items into one row; Id is not
            // selected, so it keeps its default on every result.
            var sql = @"
            SELECT	DISTINCT
		            CF.nr_cgc           AS CNPJ
		            , CF.nm_fornecedor  AS Descricao
            FROM	COMPLicitacaoFornecedoresItens CLFI
		            INNER JOIN COMPFornecedores CF
			            ON CLFI.cd_fornecedor = CF.cd_fornecedor
            WHERE	fl_vencedor = 1
		            AND (fl_desclassificado IS NULL OR fl_desclassificado = '')
		            AND aa_licitacao = @ano
		            AND nr_licitacao = @numero
                    AND cd_modalidade = @modalidade";

            var result = _conn.Query<FornecedorCompras>(sql, new { ano, numero, modalidade });

            return result.ToList();
        }
    }
}
