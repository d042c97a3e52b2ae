/*
 * Reads per-diem, travel and advance commitment records from the accounting database and returns
 * them as DiariaViagemAdiantamento lists through Dapper and raw SQL. Each method gets a connection
 * from ServidorHelper.ObterConexao, stores it in the shared _conn field, runs one parameterised
 * batch and materialises the rows into a list. The two listing queries read a publication cut-off
 * date from CONTPARAMETROS and drop commitments issued after it. ListarDiariaViagem covers the
 * categories the SQL marks as diárias and viagens, and ListarAdiantamento excludes those same
 * categories, so the two result sets do not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Dapper;
using Pridemex.PortalTransparencia.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class DiariaViagemAdiantamentoRepository : EntityRepository<DiariaViagemAdiantamento>, IDiariaViagemAdiantamentoRepository
    {
        /// <summary>
        /// Reassigned at the start of every method, so it only holds the connection picked by the
        /// most recent call on this instance.
        /// </summary>
        private SqlConnection _conn;

        public IList<DiariaViagemAdiantamento> ListarDiariaViagem(int entidade, DateTime inicial, DateTime final, int codigoFornecedor)
        {
            // The connection is chosen by the year of the start date only, so a range crossing a
            // year boundary is read from the start year's source.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, inicial.Year);

            // The first statement converts the DATAPARAPUBLICACAOBR text to a date: a yyyy/mm/dd
            // value has its slash at position 5, so it takes the left 4, characters 6–7 and the
            // right 2 characters; a dd/mm/yyyy value has its slash at position 3, so the else
            // branch reorders it. If no parameter row exists, @dataAtual stays NULL, DT_EMISSAO <=
            // NULL is never true, and the query returns nothing. Only commitments with a payment
            // code are listed, Tipo is 'D' or 'V' from the category prefix, and codigoFornecedor 0
            // means every supplier.
            string sql = @"
                DECLARE @dataAtual DATETIME

                SELECT	@dataAtual = 
					cast(case when charindex('/', ds_Valor) > 3 then 
						left(ds_Valor,4) + '' + substring(ds_valor,6,2) + '' + right(ds_valor,2)
					else
						right(ds_valor,4) + '' + substring(ds_valor,4,2) + '' + left(ds_Valor,2)
					end as datetime)
                FROM	CONTPARAMETROS
                WHERE	cd_parametro = 'DATAPARAPUBLICACAOBR'

                SELECT	CAST(CE.CD_EMPENHO AS VARCHAR)	AS CodigoEmpenho
		                , CE.cd_exercicio				AS Exercicio
		                , CE.DT_EMISSAO					AS DataEmissao
		                , CF.DS_CGC						AS CpfCnpj
		                , CF.DS_NOME 					AS NomeResponsavel
		                , CE.VL_EMPENHO 				AS ValorUtilizado
		                , CASE
			                WHEN CE.CD_CATEGORIAECONOMICADESPESA LIKE '339014%' THEN 'D'
			                WHEN CE.CD_CATEGORIAECONOMICADESPESA LIKE '339033%' THEN 'V'
		                END                             AS Tipo

                FROM	CONTEMPENHOS CE
		                INNER JOIN CONTFORNECEDORES CF
			                ON CF.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND CF.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND CF.CD_FORNECEDOR = CE.CD_FORNECEDOR

                WHERE	(CE.CD_CATEGORIAECONOMICADESPESA LIKE '339014%'      --DIARIAS
		                OR CE.CD_CATEGORIAECONOMICADESPESA LIKE '339033%')   --VIAGENS
                        AND CE.DT_EMISSAO >= @inicial
                        AND CE.DT_EMISSAO <= @final
                        AND CE.DT_EMISSAO <= @dataAtual
                        AND CE.cd_entidade = @entidade
                        AND (@codigoFornecedor = 0 OR CE.CD_FORNECEDOR = @codigoFornecedor)
                        AND CE.cd_pagamento IS NOT NULL";

            // Dapper binds the anonymous object's members to the @-named parameters and maps
            // columns to properties by their aliases.
            var query = _conn.Query<DiariaViagemAdiantamento>(sql, new
            {
                inicial = inicial,
                final = final,
                entidade = entidade,
                codigoFornecedor = codigoFornecedor
            });

            return query.ToList();
        }

        /// <summary>
        /// A null statusAdiantamento leaves the settlement state unfiltered, and the start date's
        /// year again selects the connection.
        /// </summary>
        public IList<DiariaViagemAdiantamento> ListarAdiantamento(int entidade, DateTime inicial, DateTime final, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, inicial.Year);

            // BX takes the latest settlement date per base commitment up to @final, skipping the
            // year-1900 placeholder. ANULACAO totals the FL_TIPO 3 amounts as an absolute value,
            // and commitments annulled in full are dropped. PG nets the 'E' movements of FL_TIPO 2
            // commitments, adding 'R' rows and subtracting the rest. For example, a commitment of
            // 1000 with a net payment of 800 and a settlement date yields ValorUtilizado 800 and
            // ValorDevolvido 200. Without a settlement date, ValorDevolvido is 0.
            string sql = @"
                DECLARE @dataAtual DATETIME

                SELECT	@dataAtual = 
					cast(case when charindex('/', ds_Valor) > 3 then 
						left(ds_Valor,4) + '' + substring(ds_valor,6,2) + '' + right(ds_valor,2)
					else
						right(ds_valor,4) + '' + substring(ds_valor,4,2) + '' + left(ds_Valor,2)
					end as datetime)

                FROM	CONTPARAMETROS
                WHERE	cd_parametro = 'DATAPARAPUBLICACAOBR'

                SELECT	
                 CAST(CE.CD_EMPENHO AS VARCHAR)						AS CodigoEmpenho
		        ,CE.cd_exercicio									AS Exercicio
		        ,CE.DT_EMISSAO										AS DataEmissao
		        ,CF.DS_CGC											AS CpfCnpj
		        ,CF.DS_NOME 										AS NomeResponsavel
		        ,CASE 
                    WHEN BX.DT_BAIXA_RESP > '19000101'
			            THEN CE.VL_EMPENHO - ISNULL(PG.VL_PAGAMENTO,0)
			        ELSE 0
		         END												AS ValorDevolvido
		        ,ISNULL(PG.VL_PAGAMENTO,0)							AS ValorUtilizado
		        ,CE.DT_EMISSAO										AS Inicio
		        ,BX.DT_BAIXA_RESP									AS Fim
                FROM CONTEMPENHOS CE
		                INNER JOIN CONTFORNECEDORES CF ON
			                    CE.CD_PRIDEMEX = CF.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CF.CD_EXERCICIO
			                AND CE.CD_FORNECEDOR = CF.CD_FORNECEDOR
		                INNER JOIN CONTVINCULOSEMPENHO CVE ON
			                    CE.CD_PRIDEMEX = CVE.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CVE.CD_EXERCICIO
			                AND CE.CD_EMPENHO = CVE.CD_EMPENHO
			                AND CE.CD_EMPENHOB = CVE.CD_EMPENHOB
		                LEFT JOIN   (
			                        SELECT	
                                     cd_pridemex
					                ,cd_exercicio
					                ,cd_empenho_base AS CD_EMPENHO
					                ,MAX(dt_baixa_resp) AS DT_BAIXA_RESP
			                        FROM CONTEMPENHOS
			                        WHERE
                                        DT_BAIXA_RESP <= @final
                                    AND YEAR(DT_BAIXA_RESP) > 1900
			                        GROUP BY
                                     cd_pridemex
						            ,cd_exercicio
						            ,cd_empenho_base
		                            ) AS BX ON
			                    CE.CD_PRIDEMEX     = BX.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = BX.CD_EXERCICIO
			                AND CE.CD_EMPENHO   = BX.CD_EMPENHO
		                LEFT JOIN   (
			                        SELECT	
                                     CD_PRIDEMEX
					                ,CD_EXERCICIO
					                ,CD_EMPENHO_BASE AS CD_EMPENHO
					                ,ABS(SUM(VL_EMPENHO)) AS VL_ANULACAO
			                        FROM CONTEMPENHOS
			                        WHERE
                                        FL_TIPO = 3
					                AND CD_EMPENHOB_BASE = 0
					                AND DT_EMISSAO <= @final
			                        GROUP BY	
                                     CD_PRIDEMEX
						            ,CD_EXERCICIO
						            ,CD_EMPENHO_BASE
		                            ) AS ANULACAO ON
			                    CE.CD_PRIDEMEX = ANULACAO.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = ANULACAO.CD_EXERCICIO
			                AND CE.CD_EMPENHO = ANULACAO.CD_EMPENHO

		                LEFT JOIN   (
			                        SELECT
                                     CE.CD_PRIDEMEX
					                ,CE.CD_EXERCICIO
					                ,CE.CD_EMPENHO
					                ,MIN(CONT_MOVIMENTACAO.DT_MOVTO) AS DT_MOVTO
					                ,SUM(
						                CASE
							                WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'R' THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
							                ELSE CONT_MOVIMENTACAO.VL_MOVIMENTO * -1
					                    END) AS VL_PAGAMENTO
			                        FROM CONTEMPENHOS CE
					                    INNER JOIN CONT_MOVIMENTACAO ON
						                    CE.CD_PRIDEMEX = CONT_MOVIMENTACAO.CD_PRIDEMEX
						                AND CE.CD_EXERCICIO = CONT_MOVIMENTACAO.CD_EXERCICIO
						                AND CE.CD_EMPENHO = CONT_MOVIMENTACAO.CD_EMPENHO
						                AND CE.CD_EMPENHOB = CONT_MOVIMENTACAO.CD_EMPENHOB
			                            WHERE
                                            CONT_MOVIMENTACAO.FL_TIPO = 'E'
					                    AND CE.FL_TIPO = 2
					                    AND CONT_MOVIMENTACAO.DT_MOVTO <= @final
			                            GROUP BY
                                         CE.CD_PRIDEMEX
						                ,CE.CD_EXERCICIO
						                ,CE.CD_EMPENHO
		                                ) AS PG ON
			                    CE.CD_PRIDEMEX = PG.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = PG.CD_EXERCICIO
			                AND CE.CD_EMPENHO = PG.CD_EMPENHO
                WHERE	
                    CE.FL_TIPO = 1
		        AND CE.FL_ADIANTAMENTO = 'S'
		        AND CVE.FL_ATIVO = 1
		        AND ISNULL(ANULACAO.VL_ANULACAO,0) < CE.VL_EMPENHO
		        AND CE.CD_CATEGORIAECONOMICADESPESA NOT LIKE '339014%'
		        AND CE.CD_CATEGORIAECONOMICADESPESA NOT LIKE '339033%'
                AND CE.DT_EMISSAO >= @inicial
                AND CE.DT_EMISSAO <= @final
                AND CE.DT_EMISSAO <= @dataAtual
                AND CE.cd_entidade = @entidade
                AND (@codigoFornecedor = 0 OR CE.CD_FORNECEDOR = @codigoFornecedor)";

            // The status filters are appended after the base WHERE clause and test the
            // commitment's own DT_BAIXA_RESP, not the BX aggregate. A NULL date is treated as the
            // 1900-01-01 placeholder.
            if (statusAdiantamento != null)
            {
                switch (statusAdiantamento)
                {
                    // A commitment counts as not settled when its date is missing or the
                    // placeholder, or when the settlement falls after the end of the range.
                    case EnumStatusAdiantamento.SemBaixa:
                        sql += "AND (COALESCE(CE.DT_BAIXA_RESP,'19000101') <= '19000101' OR COALESCE(CE.DT_BAIXA_RESP,'19000101') > @final)";
                        break;
                    // A commitment counts as settled only when a real settlement date falls on or
                    // before @final. Any other enum value adds no filter.
                    case EnumStatusAdiantamento.ComBaixa:
                        sql += "AND (COALESCE(CE.DT_BAIXA_RESP,'19000101') > '19000101' AND COALESCE(CE.DT_BAIXA_RESP,'19000101') <= @final)";
                        break;
                }
            }

            var query = _conn.Query<DiariaViagemAdiantamento>(sql, new
            {
                inicial = inicial,
                final = final,
                entidade = entidade,
                codigoFornecedor = codigoFornecedor
            });

            return query.ToList();
        }

        /// <summary>
        /// The connection is requested without a year, and rows are filtered only by the two
        /// commitment numbers, with no entity or date restriction.
        /// </summary>
        public IList<DiariaViagemAdiantamento> ListarAdiantamentoDocto(int Empenho, int Empenhob)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade);

            // The columns keep their table names instead of aliases, and Dapper binds them to
            // properties by name. VL_CONSIDERADO is the note value minus the disallowed amount,
            // for example 500 − 120 = 380. If either value is NULL, SQL arithmetic makes the
            // result NULL.
            string sql = @"
                        SELECT 
                         NR_DOCUMENTO
                        ,NR_SERIE
                        ,CD_TIPODOCUMENTO
                        ,DT_EMISSAO
                        ,VL_NOTA
                        ,VL_GLOSADO   
                        ,VL_NOTA - VL_GLOSADO AS VL_CONSIDERADO
                        ,DS_OBSERVACAO
                        FROM CONTEMPENHOPRESTACAOCONTA
                        WHERE	
		                    CD_EMPENHO  = @EMPENHO
                        AND CD_EMPENHOB = @EMPENHOB";

            var query = _conn.Query<DiariaViagemAdiantamento>(sql, new
            {
                EMPENHO = Empenho,
                EMPENHOB = Empenhob
            });

            return query.ToList();
        }
    }
}
