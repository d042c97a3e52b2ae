/*
 * Queries a SQL Server database through Dapper for monthly pay totals per cargo/função,
 * per-employee pay rows, and the span of reference years held in FOLHFuncMovtoConsolidado. Each
 * public method first points the shared _conn field at a connection obtained from ServidorHelper
 * for EnumTipoServidor.Folha, then runs its SQL and copies the rows into a list. Both monthly
 * queries work out, inside the same batch, the highest cd_Pridemex and its ANOEXERCICIO and
 * MESEXERCICIO parameters. They return the requested month only when it falls strictly before that
 * current month. A code argument of 0 turns the per-item filter off.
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
    public class FolhaPagamentoRepository : EntityRepository<FolhaPagamento>, IFolhaPagamentoRepository
    {
        /// <summary>
        /// Reassigned at the start of every method before any query, so it holds the connection
        /// taken by the most recent call.
        /// </summary>
        private SqlConnection _conn;

        /// <summary>
        /// Returns one row per cargo/função for the given month, with the row count and summed
        /// base, gross, net and advance values, ordered by description.
        /// </summary>
        public IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // The ADTOQ movements are summed per cd_Pridemex, year, month and employee before the
            // LEFT JOIN, so each consolidated row matches at most one FMM row and COUNT and the
            // other SUMs are not multiplied. ValorAdiantamento is NULL for a group in which no
            // employee has such a movement. Periods are compared as year*100+month: ano 10 with
            // mes 4 gives 1004, and 10/12 gives 1012, so the order matches the calendar for months
            // 1 to 12. If either parameter row is missing, @anoAtual or @mesAtual stays NULL, the
            // comparison is unknown and no rows come back.
            const string sql = @"
                DECLARE @anoAtual INT
                DECLARE @mesAtual INT
                DECLARE @cdPridemex INT

                SELECT	@cdPridemex = MAX(cd_Pridemex)
                FROM	FOLHFuncMovtoConsolidado

                SELECT	@anoAtual = ds_Valor
                FROM	FOLHParametros
                WHERE	cd_Parametro = 'ANOEXERCICIO'
                        AND cd_Pridemex = @cdPridemex

                SELECT	@mesAtual = ds_Valor
                FROM	FOLHParametros
                WHERE	cd_Parametro = 'MESEXERCICIO'
                        AND cd_Pridemex = @cdPridemex

                SELECT	CF.cd_CargoFuncao			AS CodigoCargoFuncao
		                , CF.ds_CargoFuncao			AS NomeCargoFuncao
		                , COUNT(CF.cd_CargoFuncao)	AS Quantidade
		                , SUM(FMC.vl_salario)		AS ValorBase
		                , SUM(FMC.vl_Proventos)		AS ValorBruto
		                , SUM(FMC.vl_Liquido)		AS ValorLiquido
						, SUM(FMM.vl_Movto)		    AS ValorAdiantamento
                FROM	FOLHFuncMovtoConsolidado FMC
		                INNER JOIN FOLHFuncionario F
			                ON FMC.cd_Funcionario = F.cd_Funcionario
		                INNER JOIN FOLHCargoFuncao CF
			                ON FMC.cd_CargoFuncao = CF.cd_CargoFuncao
		                LEFT JOIN (
		                            SELECT	cd_Pridemex, aa_referencia, mm_referencia, cd_funcionario, SUM(vl_Movto) AS vl_Movto
		                            FROM	FOLHFuncMovtoMes
		                            WHERE	fl_OrigemCalculo = 'ADTOQ'
		                            GROUP BY	cd_Pridemex, aa_referencia, mm_referencia, cd_funcionario
		                          ) FMM
			                ON FMC.cd_Pridemex = FMM.cd_Pridemex
							AND FMC.aa_referencia = FMM.aa_referencia
							AND FMC.mm_referencia = FMM.mm_referencia
							AND FMC.cd_funcionario = FMM.cd_funcionario
                WHERE	(FMC.aa_referencia * 100 + FMC.mm_referencia) = (@ano * 100 + @mes)
                        AND (FMC.aa_referencia * 100 + FMC.mm_referencia) < (@anoAtual * 100 + @mesAtual)
                        AND (@codigoCargoFuncao = 0 OR CF.cd_CargoFuncao = @codigoCargoFuncao)
                        AND FMC.fl_OrigemCalculo = 'CFOLH'
                        AND FMC.cd_Pridemex = @cdPridemex
                        AND F.cd_VincEmpr <> 92
                GROUP BY	CF.cd_CargoFuncao
			                , CF.ds_CargoFuncao
                ORDER BY	CF.ds_CargoFuncao";

            // Dapper binds the anonymous object's members to @ano, @mes and @codigoCargoFuncao and
            // maps the result columns to FolhaPagamento properties by their aliases.
            var result = _conn.Query<FolhaPagamento>(sql, new { ano, mes, codigoCargoFuncao });

            // Gives an empty list when nothing matches, for example when the requested month is
            // not before the current one.
            return result.ToList();
        }

        /// <summary>
        /// Returns the consolidated rows for the given month, one per employee row, optionally
        /// narrowed to a single cd_Funcionario.
        /// </summary>
        public IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoServidor)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // ValorLiquido adds a CFOLH movement and ValorAdiantamento takes an ADTOQ movement,
            // each only when its event code appears in FOLHMatrizCalcValor for the same year and
            // month with cd_Divisao 2 and cd_Matriz 20. ds_Valor there is floored and converted to
            // int, with NULL read as '0'. The department is the deepest level found, checked from
            // 7 down to 1, and falls back to 0 and an empty name. Every level lookup uses
            // @Exercicio, the highest aa_Exercicio in FOLHDivAdm, and not the requested ano.
            const string sql = @"
                DECLARE @anoAtual INT
                DECLARE @mesAtual INT
                DECLARE @cdPridemex INT

                SELECT	@cdPridemex = MAX(cd_Pridemex)
                FROM	FOLHFuncMovtoConsolidado

                SELECT	@anoAtual = ds_Valor
                FROM	FOLHParametros
                WHERE	cd_Parametro = 'ANOEXERCICIO'
		                AND cd_Pridemex = @cdPridemex

                SELECT	@mesAtual = ds_Valor
                FROM	FOLHParametros
                WHERE	cd_Parametro = 'MESEXERCICIO'
		                AND cd_Pridemex = @cdPridemex

                DECLARE @Exercicio INT
                SELECT	@Exercicio = MAX(aa_Exercicio)
                FROM	FOLHDivAdm

                SELECT  @Exercicio              AS Exercicio
                        , F.cd_Funcionario      AS CodigoServidor
		                , F.nm_Funcionario      AS NomeServidor
                        , F.dt_Admissao         AS DataAdmissao
		                , CF.cd_CargoFuncao     AS CodigoCargoFuncao
		                , CF.ds_CargoFuncao     AS NomeCargoFuncao
		                , FMC.vl_salario		AS ValorBase
		                , FMC.vl_Proventos      AS ValorBruto
		                , FMC.vl_Liquido + COALESCE(FMM.VL_MOVTO,0) AS ValorLiquido
                        , COALESCE(FMM_ADT.VL_MOVTO,0) AS ValorAdiantamento
		                , COALESCE(DA7.cd_DivAdm, DA6.cd_DivAdm, DA5.cd_DivAdm, DA4.cd_DivAdm, DA3.cd_DivAdm, DA2.cd_DivAdm, DA1.cd_DivAdm, 0)  AS CodigoDepartamento
		                , COALESCE(DA7.nm_DivAdm, DA6.nm_DivAdm, DA5.nm_DivAdm, DA4.nm_DivAdm, DA3.nm_DivAdm, DA2.nm_DivAdm, DA1.nm_DivAdm, '') AS DescricaoDepartamento
                FROM	FOLHFuncMovtoConsolidado FMC
		                INNER JOIN FOLHFuncionario F
			                ON FMC.cd_Funcionario = F.cd_Funcionario
		                INNER JOIN FOLHCargoFuncao CF
			                ON FMC.cd_CargoFuncao = CF.cd_CargoFuncao
                        LEFT JOIN (
                                    SELECT
                                    CD_FUNCIONARIO
                                    ,AA_REFERENCIA
                                    ,MM_REFERENCIA
                                    ,VL_MOVTO
                                    FROM FOLHFUNCMOVTOMES
                                    WHERE
                                        FL_ORIGEMCALCULO = 'CFOLH'
                                    AND CD_EVENTO IN (
                                                        SELECT        
                                                        convert(int ,floor(COALESCE(ds_Valor,'0')))
                                                        FROM            FOLHMatrizCalcValor
                                                        WHERE        
                                                            (cd_Divisao = 2) 
                                                        AND (aa_Exercicio = FOLHFUNCMOVTOMES.AA_REFERENCIA) 
                                                        AND (mm_Exercicio = FOLHFUNCMOVTOMES.MM_REFERENCIA) 
                                                        AND (cd_Matriz = 20)
                                                      )
                                ) AS FMM ON
                                FMM.CD_FUNCIONARIO = FMC.CD_FUNCIONARIO
                            AND FMM.AA_REFERENCIA = FMC.AA_REFERENCIA
                            AND FMM.MM_REFERENCIA = FMC.MM_REFERENCIA

                        LEFT JOIN (
                                    SELECT
                                    CD_FUNCIONARIO
                                    ,AA_REFERENCIA
                                    ,MM_REFERENCIA
                                    ,VL_MOVTO
                                    FROM FOLHFUNCMOVTOMES
                                    WHERE
                                        FL_ORIGEMCALCULO = 'ADTOQ'
                                    AND CD_EVENTO IN (
                                                        SELECT        
                                                        convert(int ,floor(COALESCE(ds_Valor,'0')))
                                                        FROM            FOLHMatrizCalcValor
                                                        WHERE        
                                                            (cd_Divisao = 2) 
                                                        AND (aa_Exercicio = FOLHFUNCMOVTOMES.AA_REFERENCIA) 
                                                        AND (mm_Exercicio = FOLHFUNCMOVTOMES.MM_REFERENCIA) 
                                                        AND (cd_Matriz = 20)
                                                      )
                                ) AS FMM_ADT ON
                                FMM_ADT.CD_FUNCIONARIO = FMC.CD_FUNCIONARIO
                            AND FMM_ADT.AA_REFERENCIA = FMC.AA_REFERENCIA
                            AND FMM_ADT.MM_REFERENCIA = FMC.MM_REFERENCIA

		                LEFT JOIN FOLHDivAdm DA1
			                ON FMC.cd_NivelAdm1 = DA1.cd_DivAdm AND DA1.aa_Exercicio = @Exercicio AND DA1.cd_NivelEstrut = 1
		                LEFT JOIN FOLHDivAdm DA2
			                ON FMC.cd_NivelAdm2 = DA2.cd_DivAdm AND DA2.aa_Exercicio = @Exercicio AND DA2.cd_NivelEstrut = 2
		                LEFT JOIN FOLHDivAdm DA3
			                ON FMC.cd_NivelAdm3 = DA3.cd_DivAdm AND DA3.aa_Exercicio = @Exercicio AND DA3.cd_NivelEstrut = 3
		                LEFT JOIN FOLHDivAdm DA4
			                ON FMC.cd_NivelAdm4 = DA4.cd_DivAdm AND DA4.aa_Exercicio = @Exercicio AND DA4.cd_NivelEstrut = 4
		                LEFT JOIN FOLHDivAdm DA5
			                ON FMC.cd_NivelAdm5 = DA5.cd_DivAdm AND DA5.aa_Exercicio = @Exercicio AND DA5.cd_NivelEstrut = 5
		                LEFT JOIN FOLHDivAdm DA6
			                ON FMC.cd_NivelAdm6 = DA6.cd_DivAdm AND DA6.aa_Exercicio = @Exercicio AND DA6.cd_NivelEstrut = 6
		                LEFT JOIN FOLHDivAdm DA7
			                ON FMC.cd_NivelAdm7 = DA7.cd_DivAdm AND DA7.aa_Exercicio = @Exercicio AND DA7.cd_NivelEstrut = 7

                WHERE	(FMC.aa_referencia * 100 + FMC.mm_referencia) = (@ano * 100 + @mes)
                        AND (FMC.aa_referencia * 100 + FMC.mm_referencia) < (@anoAtual * 100 + @mesAtual)
                        AND (@codigoServidor = 0 OR FMC.cd_Funcionario = @codigoServidor)
                        AND fl_OrigemCalculo = 'CFOLH'
                        AND FMC.cd_Pridemex = @cdPridemex
                        AND F.cd_VincEmpr <> 92";

            // Parameter names must match the SQL variables @ano, @mes and @codigoServidor, because
            // Dapper binds by name.
            var result = _conn.Query<FolhaPagamento>(sql, new { ano, mes, codigoServidor });

            // The list keeps the order in which the database returns the rows, since this query
            // has no ORDER BY.
            return result.ToList();
        }

        /// <summary>
        /// Builds the list of years from the newest to the oldest reference year, both included,
        /// one entry per year even if a year in between has no rows.
        /// </summary>
        public IList<int> ListarExercicios()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            const string sqlMin = @"
                SELECT	MIN(aa_referencia)
                FROM	FOLHFuncMovtoConsolidado";

            const string sqlMax = @"
                SELECT	MAX(aa_referencia)
                FROM	FOLHFuncMovtoConsolidado";

            // Two separate round trips on the same connection. FirstOrDefault takes the single
            // aggregate value from each query.
            var menorExercicio = _conn.Query<int>(sqlMin).FirstOrDefault();
            var maiorExerccicio = _conn.Query<int>(sqlMax).FirstOrDefault();
            var anos = new List<int>();

            // Counts down so that the newest year comes first. With a minimum of 3 and a maximum
            // of 5 the list is 5, 4, 3. If the minimum is greater than the maximum, the loop never
            // runs and the list stays empty.
            for (int i = maiorExerccicio; i >= menorExercicio; i--)
            {
                anos.Add(i);
            }

            return anos;
        }           
    }
}
