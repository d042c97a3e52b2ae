/*
 * Reads payroll figures from the payroll database with Dapper: totals per job/function, totals per
 * employee, and the range of payroll years on record. Both totals queries accept a single year and
 * month and return nothing unless that period is strictly earlier than the current period stored
 * in FOLHParametro (types 1 and 2). They also set @IsRetornaMensal when the month's type-1
 * calculation has an FE or TC event, and that flag changes which calculation types count toward
 * the sums. Each method overwrites the shared _conn field with a new payroll connection before
 * querying.
 */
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
    public class FolhaPagamentoWebRepository : EntityRepository<FolhaPagamento>, IFolhaPagamentoWebRepository
    {
        /// <summary>
        /// Overwritten by each method call, so it only refers to the connection of the latest call.
        /// </summary>
        private SqlConnection _conn;

        public IList<FolhaPagamento> ListarCargoFuncao(int ano, int mes, int codigoCargoFuncao)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // Periods are compared as year*100+month, so ano 2021 with mes 7 becomes 202107 and
            // must equal the requested period and be below the parameter period. When
            // @IsRetornaMensal is 1, ValorBruto and ValorLiquido leave out types 2 and 3; when it
            // is 0, every selected type counts. Quantidade counts only type 1 and 8 rows,
            // ValorBase skips types 2, 3 and 7, and ValorAdiantamento is the net of type 2. Rows
            // with no effective job fall under the employee-type name, and a nonzero code drops
            // those rows.
            string sql = @"
                DECLARE @anoAtual INT
                DECLARE @mesAtual INT
                DECLARE @IsRetornaMensal BIT = 0
				
                IF EXISTS (
	                SELECT	1
	                FROM	FOLHCalculoFolha CF
			                INNER JOIN FOLHCalculoEvento CE ON CF.id_CalculoFolha = CE.id_CalculoFolha
	                WHERE	CF.aa_CalculoFolha=@ano AND CF.mm_CalculoFolha=@mes AND CF.id_CalculoFolhaTipo IN (1) AND cd_EventoTipo IN ('FE', 'TC')
                )
                BEGIN
	                SET @IsRetornaMensal = 1
                END

                SELECT	@anoAtual = vl_Parametro
                FROM	FOLHParametro
                WHERE	id_ParametroTipo = 1

                SELECT	@mesAtual = vl_Parametro
                FROM	FOLHParametro
                WHERE	id_ParametroTipo = 2

                SELECT  --CF.cd_CargoFuncao                                                             AS CodigoServidor,
                        --CF.nm_CargoFuncao                                                             AS NomeServidor,
                        CF.cd_CargoFuncao                                                               AS CodigoCargoFuncao,
                        CASE
		                    WHEN CF.nm_CargoFuncao IS NULL THEN ST.nm_ServidorTipo
		                    ELSE CF.nm_CargoFuncao END                                                  AS NomeCargoFuncao,
                        SUM(CASE WHEN cfa.id_CalculoFolhaTipo IN(1,8) THEN 1 ELSE 0 END)                AS Quantidade,                        
                        SUM(CASE
			                    WHEN CFa.id_CalculoFolhaTipo NOT IN(2,3,7) THEN 
				                    CS.vl_Salario
			                    ELSE
				                    0
		                END) AS ValorBase,
                        SUM(CASE
		                    WHEN @IsRetornaMensal = 1 AND CFa.id_CalculoFolhaTipo NOT IN(2,3) THEN CFa.vl_TotalBruto
		                    WHEN @IsRetornaMensal = 0 THEN CFa.vl_TotalBruto
		                    ELSE 0
	                    END) AS ValorBruto,
                        SUM(CASE
		                    WHEN @IsRetornaMensal = 1 AND CFa.id_CalculoFolhaTipo NOT IN(2,3) THEN CFa.vl_TotalLiquido
		                    WHEN @IsRetornaMensal = 0 THEN CFa.vl_TotalLiquido
		                    ELSE 0
	                    END) AS ValorLiquido,
						SUM(CASE WHEN CFa.id_CalculoFolhaTipo = 2 THEN CFa.vl_TotalLiquido ELSE 0 END ) AS ValorAdiantamento
						
                FROM    FOLHCalculoFolha CFa                        
                        INNER JOIN FOLHServidor S ON CFa.id_Servidor = S.id_Servidor AND S.cd_Sr='0'
                        INNER JOIN FOLHServidorTipo ST ON S.id_ServidorTipo = ST.id_ServidorTipo AND S.cd_Sr='0' 
                        INNER JOIN FOLHCalculoServidor CS ON CFa.id_CalculoFolha=CS.id_CalculoFolha AND CS.cd_Sr='0'
                        LEFT JOIN FOLHServidorCargoFuncao SCF ON SCF.id_Servidor=CFa.id_Servidor AND SCF.fl_Efetivo = '1' AND SCF.cd_Sr='0'
	                    LEFT JOIN FOLHServidorCargoFuncaoValor SCFV ON SCFV.id_ServidorCargoFuncao=SCF.id_ServidorCargoFuncao AND SCFV.fl_ativo=1 AND SCFV.cd_Sr='0'
	                    LEFT JOIN FOLHCargoFuncao CF ON SCF.id_CargoFuncao=CF.id_CargoFuncao AND CF.cd_Sr='0'	                    

                WHERE   CFa.cd_Sr='0'
                        AND (CFa.aa_CalculoFolha * 100 + CFa.mm_CalculoFolha) = (@ano * 100 + @mes)
                        AND (CFa.aa_CalculoFolha * 100 + CFa.mm_CalculoFolha) < (@anoAtual * 100 + @mesAtual)
                        AND CFa.id_CalculoFolhaTipo IN (1,2,3,7,8)
                        AND ST.cd_ServidorTipo <> 3
                        AND (@codigoCargoFuncao = 0 OR CF.cd_CargoFuncao = @codigoCargoFuncao)

                GROUP BY    CF.cd_CargoFuncao,
                            CF.nm_CargoFuncao,
                            ST.nm_ServidorTipo";

            // Parameter names match the @ano, @mes and @codigoCargoFuncao placeholders in the
            // batch.
            var query = _conn.Query<FolhaPagamento>(sql, new
            {
                ano = ano,
                mes = mes,
                codigoCargoFuncao = codigoCargoFuncao,
            });

            return query.ToList();
        }

        /// <summary>
        /// A codigoServidor of 0 returns every employee in the period, and a nonzero value
        /// restricts the result to that employee code.
        /// </summary>
        public IList<FolhaPagamento> ListarServidor(int ano, int mes, int codigoServidor)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            // The IN list includes type 3 only when @IsRetornaMensal is not 1; otherwise the CASE
            // yields NULL, which matches nothing. The CASE expressions have no ELSE, so a sum with
            // no matching row is NULL rather than 0; for example, an employee with no type-2 row
            // gets a NULL ValorAdiantamento. The department comes from the level-1 node of the
            // administrative structure, and the grouping includes job and department, so each
            // employee row carries those fields.
            string sql = @"
                DECLARE @anoAtual INT
                DECLARE @mesAtual INT
                DECLARE @IsRetornaMensal BIT

                SET @IsRetornaMensal = 0

                IF EXISTS (
	                SELECT	1
	                FROM	FOLHCalculoFolha CF
			                INNER JOIN FOLHCalculoEvento CE ON CF.id_CalculoFolha = CE.id_CalculoFolha
	                WHERE	CF.aa_CalculoFolha=@ano AND CF.mm_CalculoFolha=@mes AND CF.id_CalculoFolhaTipo IN (1) AND cd_EventoTipo IN ('FE', 'TC')
                )
                BEGIN
	                SET @IsRetornaMensal = 1
                END

                SELECT	@anoAtual = vl_Parametro
                FROM	FOLHParametro
                WHERE	id_ParametroTipo = 1

                SELECT	@mesAtual = vl_Parametro
                FROM	FOLHParametro
                WHERE	id_ParametroTipo = 2

                SELECT  CS.cd_Servidor                                  AS CodigoServidor,
	                    P.nm_Pessoa                                     AS NomeServidor,
	                    S.dt_Admissao                                   AS DataAdmissao,
                        E.cd_Estrutura				                    AS CodigoDepartamento,
	                    E.nm_Estrutura                                  AS DescricaoDepartamento,
                        CFo.cd_CargoFuncao                              AS CodigoCargoFuncao,
	                    CASE
		                    WHEN CFo.nm_CargoFuncao IS NULL 
                                THEN ST.nm_ServidorTipo
		                    ELSE CFo.nm_CargoFuncao END                 AS NomeCargoFuncao,
	                    SUM(CASE WHEN CF.id_CalculoFolhaTipo IN (1,8)
                            THEN CS.vl_Salario END)                     AS ValorBase,
                        SUM(CASE WHEN CF.id_CalculoFolhaTipo <> 2 THEN CF.vl_TotalLiquido END)                         AS ValorLiquido,
	                    SUM(CASE WHEN CF.id_CalculoFolhaTipo <> 2 THEN CF.vl_TotalBruto END)                           AS ValorBruto,
						SUM(CASE WHEN CF.id_CalculoFolhaTipo = 2 THEN CF.vl_TotalLiquido END)  AS ValorAdiantamento

                FROM    FOLHCalculoFolha CF
                        INNER JOIN FOLHCalculoServidor CS ON CF.id_CalculoFolha=CS.id_CalculoFolha AND CS.cd_Sr='0'
                        INNER JOIN FOLHServidorTipo ST ON ST.id_ServidorTipo=CS.id_ServidorTipo AND ST.cd_Sr='0'
                        INNER JOIN FOLHServidor S ON S.id_Servidor=CF.id_Servidor AND S.cd_Sr='0'
                        INNER JOIN PRIDEMEXPessoa P ON P.id_Pessoa=S.id_Pessoa
                        LEFT JOIN FOLHServidorCargoFuncao SCF ON SCF.id_Servidor=S.id_Servidor AND SCF.cd_Sr='0' AND SCF.fl_Efetivo = '1'
	                    LEFT JOIN FOLHCargoFuncao CFo ON CFo.id_CargoFuncao=SCF.id_CargoFuncao AND CFo.cd_Sr='0'
                        INNER JOIN FOLHEstruturaAdministrativa EA ON EA.id_EstruturaAdministrativa=S.id_EstruturaAdministrativa AND EA.cd_Sr='0'
                        INNER JOIN FOLHEstrutura E ON E.id_Estrutura=EA.id_EstruturaAdministrativaNivel1
                        LEFT JOIN (
		                    select	SA.id_Servidor, SAV.vl_Beneficio, SA.cd_Sr
		                    from	FOLHServidorAposentado SA
				                    INNER JOIN FOLHServidorAposentadoValor SAV ON SAV.id_ServidorAposentado = SA.id_ServidorAposentado AND SAV.fl_Ativo = 1
                        ) AS SAV ON S.id_Servidor = SAV.id_Servidor AND SAV.cd_Sr='0'
	                    LEFT JOIN (
		                    select	SP.id_Servidor, SPV.vl_Beneficio, SP.cd_Sr
		                    from	FOLHServidorPensionista SP
				                    INNER JOIN FOLHServidorPensionistaValor SPV ON SPV.id_ServidorPensionista = SP.id_ServidorPensionista AND SPV.fl_Ativo = 1
                        ) AS SPV ON S.id_Servidor = SPV.id_Servidor AND SPV.cd_Sr='0'

                WHERE   CF.cd_Sr='0'
                        AND CF.id_CalculoFolhaTipo IN (1,2,8, CASE WHEN @IsRetornaMensal <> 1 THEN 3 END)
                        AND (CF.aa_CalculoFolha * 100 + CF.mm_CalculoFolha) = (@ano * 100 + @mes)
                        AND (CF.aa_CalculoFolha * 100 + CF.mm_CalculoFolha) < (@anoAtual * 100 + @mesAtual)
                        AND (@codigoServidor = 0 OR CS.cd_Servidor = @codigoServidor)

                GROUP BY    CS.cd_Servidor,
	                        P.nm_Pessoa,
                            S.dt_Admissao,
                            E.cd_Estrutura,
                            E.nm_Estrutura,
                            ST.nm_ServidorTipo,
                            CFo.cd_CargoFuncao,
	                        CFo.nm_CargoFuncao";

            // Binds @ano, @mes and @codigoServidor to the method arguments.
            var query = _conn.Query<FolhaPagamento>(sql, new
            {
                ano = ano,
                mes = mes,
                codigoServidor = codigoServidor,
            });

            return query.ToList();
        }

        /// <summary>
        /// Despite their names, mesInicio and mesFinal hold the earliest and latest payroll years,
        /// read with two separate queries.
        /// </summary>
        public IList<int> ListarExercicios()
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Folha);

            string sql = @"
                SELECT	MIN(aa_CalculoFolha)
                FROM	FOLHCalculoFolha";

            var query = _conn.Query<int>(sql);

            var mesInicio = query.FirstOrDefault();

            string sql1 = @"
                SELECT	MAX(aa_CalculoFolha)
                FROM	FOLHCalculoFolha";

            var query1 = _conn.Query<int>(sql1);

            var mesFinal = query1.FirstOrDefault();

            List<int> listaRetorno = new List<int>();

            // Fills the list in descending order, so a minimum of 2015 and a maximum of 2018 give
            // 2018, 2017, 2016, 2015. If the minimum is greater than the maximum, the list stays
            // empty.
            for (int i = mesFinal; i >= mesInicio; i--)
            {
                listaRetorno.Add(i);
            }

            return listaRetorno;
        }
    }
}
