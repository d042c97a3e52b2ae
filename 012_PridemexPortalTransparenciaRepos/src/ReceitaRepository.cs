/*
 * Reads revenue report rows for one exercise year from the accounting database and returns them as
 * lists of Receita. Each public search first puts into the shared _conn field the connection
 * ServidorHelper returns for the Contabilidade server and that year. It then runs one SQL text
 * through Dapper, which binds the anonymous object's members to the @ parameters and fills each
 * Receita by matching column aliases to property names. Four searches carry their SQL inline and
 * two take it from ProcedimentoHelper. The two credit-based searches share one large union of
 * credit, movement and permutative entries and differ in the account type they keep and in how
 * action codes enter the totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Data.SqlClient;
using System.Data;
using Pridemex.PortalTransparencia.Core;
using Pridemex.NewFramework;
using System.Collections;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    /// <summary>
    /// Combines the generic repository base for Receita with the IReceitaRepository searches below.
    /// Every search ends in ToList, so callers get fully read rows and no open reader or deferred
    /// query outlives the call.
    /// </summary>
    public class ReceitaRepository : EntityRepository<Receita>, IReceitaRepository
    {
        /// <summary>
        /// Holds the connection used by the most recent search. Each public search assigns it
        /// before querying, so no method depends on an earlier call or on ConfigurarConexao having
        /// set it. The field is shared by all calls made on the same instance.
        /// </summary>
        private SqlConnection _conn;
        private SqlCommand _cmmd;

        /// <summary>
        /// Stores in _conn the connection ServidorHelper returns for the Contabilidade server type
        /// and the given exercise year. Each public search makes the same lookup inline at its
        /// start.
        /// </summary>
        private void ConfigurarConexao(int exercicio)
        {
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, exercicio);
        }

        /// <summary>
        /// Returns one Receita per ficha of the exercise that has an economic category and no
        /// accounting account. Each row carries VL_ORCADO, the fiscal-management total up to the
        /// month of DataFinal, and the D and R sums of the ficha's revenue movements. The movement
        /// sums have no lower date bound, so they cover every qualifying movement up to DataFinal;
        /// PesquisarReceitaExtraOrcamentaria is the search that cuts them at DataInicial.
        /// </summary>
        public IList<Receita> PesquisarReceitaOrcamentaria(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade)
        {
            // The connection is chosen per exercise year, so one repository instance can read
            // different years on successive calls; whatever _conn held before is replaced.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // The query yields one row per ficha of exercise @Exercicio inside the entity range.
            // The range runs BETWEEN @Entidade AND (9999 when @Entidade is 0, else @Entidade), so
            // 0 selects entities 0 to 9999 and 7 selects only 7. Joined movements are those with
            // FL_TIPO 'R' dated up to @DataFinal. ValorMes sums their VL_MOVIMENTO where FL_DEPRET
            // is 'D' and ValorCancelado where it is 'R'; COALESCE turns both into 0 for a ficha
            // with no movements. Codigo and Descricao take the first non-null of the category,
            // account and supply-type columns.
            var query = @"
                        SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                                , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                                , COALESCE(CONTFICHARECEITA.VL_ORCADO,0) AS ValorOrcado
                                , COALESCE(CONTCATEGORIAECONOMICARECEITA.CD_CATEGORIAECONOMICARECEITA,CONTCONTACONTABIL.CD_CONTACONTABIL,CONTSUPRIMENTOFINANCEIROTIPO.CD_SUPRIMENTOFINANCEIROTIPO) AS Codigo
                                , COALESCE(CONTCATEGORIAECONOMICARECEITA.NM_CATEGORIAECONOMICARECEITA,CONTCONTACONTABIL.DS_CONTACONTABIL,CONTSUPRIMENTOFINANCEIROTIPO.DS_SUPRIMENTOFINANCEIROTIPO) AS Descricao
                                , COALESCE(LANCADO.VL_LANCADO,0) AS ValorLancado
                                , COALESCE(SUM(
                                                 CASE
                                                     WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'D'
                                                         THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
                                                     ELSE 0
                                                 END),0) AS ValorMes
                                , COALESCE(SUM(
                                                CASE
                                                    WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'R'
                                                        THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
                                                    ELSE 0
                                                END),0) AS ValorCancelado

                        FROM    CONTFICHARECEITA
                                LEFT JOIN CONT_MOVIMENTACAO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX       = CONT_MOVIMENTACAO.CD_PRIDEMEX
                                    AND CONTFICHARECEITA.CD_EXERCICIO   = CONT_MOVIMENTACAO.CD_EXERCICIO
                                    AND CONTFICHARECEITA.CD_FICHAREC    = CONT_MOVIMENTACAO.CD_FICHAREC
                                    AND CONT_MOVIMENTACAO.FL_TIPO       = 'R'
                                    AND CONT_MOVIMENTACAO.DT_MOVTO      <= @DataFinal
                                LEFT JOIN CONTCATEGORIAECONOMICARECEITA ON
                                        CONTCATEGORIAECONOMICARECEITA.CD_CATEGORIAECONOMICARECEITA = CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA
                                LEFT JOIN CONTCONTACONTABIL ON
                                        CONTCONTACONTABIL.CD_CONTACONTABIL = CONTFICHARECEITA.CD_CONTACONTABIL
                                LEFT JOIN CONTSUPRIMENTOFINANCEIROTIPO ON
                                        CONTSUPRIMENTOFINANCEIROTIPO.CD_SUPRIMENTOFINANCEIROTIPO = CONTFICHARECEITA.CD_SUPRIMENTOFINANCEIROTIPO
                                    AND CONTSUPRIMENTOFINANCEIROTIPO.FL_MOVIMENTACAOTIPO IN ('A','R')
                                LEFT JOIN (
                                            SELECT
                                                CD_PRIDEMEX
                                            ,CD_EXERCICIO
                                            ,CD_FICHAREC
                                            ,SUM(VL_PROGRAMACAO) AS VL_PROGRAMACAO
                                            ,SUM(CASE WHEN CD_MES = MONTH(@DataFinal) THEN VL_PROGRAMACAO ELSE 0 END) AS VL_PROGRAMACAO_NO_MES
                                            FROM CONTRECEITAPROGRAMACAO
                                            WHERE
                                                CD_MES <= Month(@DataFinal)
                                            GROUP BY
                                                CD_PRIDEMEX
                                            ,CD_EXERCICIO
                                            ,CD_FICHAREC) AS PROGRAMADO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX                           = PROGRAMADO.CD_PRIDEMEX
                                    AND CONTFICHARECEITA.CD_EXERCICIO                       = PROGRAMADO.CD_EXERCICIO
                                    AND CONTFICHARECEITA.CD_FICHAREC                        = PROGRAMADO.CD_FICHAREC
                                LEFT JOIN (
                                            SELECT
                                                CD_RECEITA AS CD_FICHAREC
                                            ,SUM(VL_RECEITAGESTAOFISCAL) AS VL_LANCADO
                                            FROM CONTRECEITAGESTAOFISCAL
                                            WHERE
                                                MONTH(DT_RECEITAGESTAOFISCAL) <= Month(@DataFinal)
                                            GROUP BY
                                            CD_RECEITA) AS LANCADO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX                           > 0
                                    AND CONTFICHARECEITA.CD_EXERCICIO                       > 0
                                    AND CONTFICHARECEITA.CD_FICHAREC                        = LANCADO.CD_FICHAREC

                        WHERE   CONTFICHARECEITA.CD_PRIDEMEX               > 0
                                AND CONTFICHARECEITA.CD_EXERCICIO           = @Exercicio
                                AND CONTFICHARECEITA.CD_ENTIDADE        BETWEEN @Entidade
                                                                            AND CASE WHEN @Entidade    = 0 THEN 9999          ELSE @Entidade   END
                                AND CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA IS NOT NULL
                                AND CONTFICHARECEITA.CD_CONTACONTABIL IS NULL

                        GROUP BY    CONTFICHARECEITA.CD_FICHAREC
                                    , CONTFICHARECEITA.DS_RECEITA
                                    , COALESCE(CONTFICHARECEITA.VL_ORCADO,0)
                                    , COALESCE(CONTCATEGORIAECONOMICARECEITA.CD_CATEGORIAECONOMICARECEITA,CONTCONTACONTABIL.CD_CONTACONTABIL,CONTSUPRIMENTOFINANCEIROTIPO.CD_SUPRIMENTOFINANCEIROTIPO)
                                    , COALESCE(CONTCATEGORIAECONOMICARECEITA.NM_CATEGORIAECONOMICARECEITA,CONTCONTACONTABIL.DS_CONTACONTABIL,CONTSUPRIMENTOFINANCEIROTIPO.DS_SUPRIMENTOFINANCEIROTIPO)
                                    , COALESCE(LANCADO.VL_LANCADO,0)

                        ORDER BY    CONTFICHARECEITA.CD_FICHAREC";

            // LANCADO is already summed per ficha in its subquery, and the LEFT JOIN to movements
            // repeats it on every movement row. That is why the outer query groups by
            // COALESCE(LANCADO.VL_LANCADO,0) instead of summing it: a ficha with three movements
            // and 500 posted still reports 500, not 1500. LANCADO sums fiscal-management rows
            // whose month number is at most Month(@DataFinal) and matches them by ficha code
            // alone. Dapper binds the four members by name, maps each alias onto the Receita
            // property of the same name, and ToList copies the rows into the returned list.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataInicial = DataInicial, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Runs the SQL text returned by ProcedimentoHelper.ListarReceitasOrcamentariasAntigo on
        /// the exercise's connection. Unlike PesquisarReceitaOrcamentaria it takes no start date,
        /// so only Exercicio, Entidade and DataFinal are offered to that text as parameters.
        /// </summary>
        public IList<Receita> PesquisarReceitaOrcamentariaAntigo(int Exercicio, DateTime DataFinal, int Entidade)
        {
            // This must run before the query, because the SQL is sent through _conn. Without it, a
            // fresh instance would have no connection and a reused one would still point at the
            // year of its previous search.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // The text is requested from the helper on every call. Its @ parameter names must
            // match the members of the anonymous object passed below.
            var query = ProcedimentoHelper.ListarReceitasOrcamentariasAntigo();

            // For Dapper to fill Receita, the result columns of the helper's SQL must carry
            // aliases that match its property names. Columns with other names are ignored, and the
            // unmatched properties keep the values Receita gives them on construction.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Lists revenue fichas numbered 5000 to 5999, with movement sums limited to the window
        /// from DataInicial to DataFinal. PesquisarReceitaOrcamentaria, by contrast, counts every
        /// movement up to DataFinal.
        /// </summary>
        public IList<Receita> PesquisarReceitaExtraOrcamentaria(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade)
        {
            // Exercicio is used twice: here to choose the connection, and in the SQL as @Exercicio
            // to filter fichas by CD_EXERCICIO.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // Both ends of the window apply here. Movements need DT_MOVTO between @DataInicial and
            // @DataFinal, and LANCADO sums fiscal rows whose month lies from Month(@DataInicial)
            // to Month(@DataFinal), so March to May reads months 3, 4 and 5. Months are compared
            // as plain numbers, so a start month above the end month, such as 11 to 2, matches no
            // fiscal row and ValorLancado falls to 0 through COALESCE. The supply-type join also
            // accepts FL_MOVIMENTACAOTIPO 'P'. A ficha is kept when any of category, account or
            // supply type resolves to a non-null code.
            var query = @"
                        SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                                , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                                , COALESCE(CONTFICHARECEITA.VL_ORCADO,0) AS ValorOrcado
                                , CONTFICHARECEITA.CD_CONTACONTABIL AS Codigo
                                , CONTCONTACONTABIL.DS_CONTACONTABIL AS Descricao
                                , COALESCE(LANCADO.VL_LANCADO,0) AS ValorLancado
                                , COALESCE(SUM(
                                                 CASE
                                                     WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'D'
                                                         THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
                                                     ELSE 0
                                                 END),0) AS ValorMes
                                , COALESCE(SUM(
                                                CASE
                                                    WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'R'
                                                        THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
                                                    ELSE 0
                                                END),0) AS ValorCancelado

                        FROM    CONTFICHARECEITA
                                LEFT JOIN CONT_MOVIMENTACAO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX       = CONT_MOVIMENTACAO.CD_PRIDEMEX
                                    AND CONTFICHARECEITA.CD_EXERCICIO   = CONT_MOVIMENTACAO.CD_EXERCICIO
                                    AND CONTFICHARECEITA.CD_FICHAREC    = CONT_MOVIMENTACAO.CD_FICHAREC
                                    AND CONT_MOVIMENTACAO.FL_TIPO       = 'R'
                                    AND CONT_MOVIMENTACAO.DT_MOVTO      >= @DataInicial
                                    AND CONT_MOVIMENTACAO.DT_MOVTO      <= @DataFinal
                                LEFT JOIN CONTCATEGORIAECONOMICARECEITA ON
                                        CONTCATEGORIAECONOMICARECEITA.CD_CATEGORIAECONOMICARECEITA = CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA
                                LEFT JOIN CONTCONTACONTABIL ON
                                        CONTCONTACONTABIL.CD_CONTACONTABIL = CONTFICHARECEITA.CD_CONTACONTABIL
                                LEFT JOIN CONTSUPRIMENTOFINANCEIROTIPO ON
                                        CONTSUPRIMENTOFINANCEIROTIPO.CD_SUPRIMENTOFINANCEIROTIPO = CONTFICHARECEITA.CD_SUPRIMENTOFINANCEIROTIPO
                                    AND CONTSUPRIMENTOFINANCEIROTIPO.FL_MOVIMENTACAOTIPO IN ('A','R','P')
                                LEFT JOIN (
                                            SELECT
                                             CD_PRIDEMEX
                                            ,CD_EXERCICIO
                                            ,CD_FICHAREC
                                            ,SUM(VL_PROGRAMACAO) AS VL_PROGRAMACAO
                                            ,SUM(CASE WHEN CD_MES = MONTH(@DataFinal) THEN VL_PROGRAMACAO ELSE 0 END) AS VL_PROGRAMACAO_NO_MES
                                            FROM CONTRECEITAPROGRAMACAO
                                            WHERE
                                                CD_MES >= Month(@DataInicial)
                                            AND CD_MES <= Month(@DataFinal)
                                            GROUP BY
                                             CD_PRIDEMEX
                                            ,CD_EXERCICIO
                                            ,CD_FICHAREC) AS PROGRAMADO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX                           = PROGRAMADO.CD_PRIDEMEX
                                    AND CONTFICHARECEITA.CD_EXERCICIO                       = PROGRAMADO.CD_EXERCICIO
                                    AND CONTFICHARECEITA.CD_FICHAREC                        = PROGRAMADO.CD_FICHAREC
                                LEFT JOIN (
                                            SELECT
                                             CD_RECEITA AS CD_FICHAREC
                                            ,SUM(VL_RECEITAGESTAOFISCAL) AS VL_LANCADO
                                            FROM CONTRECEITAGESTAOFISCAL
                                            WHERE
                                                MONTH(DT_RECEITAGESTAOFISCAL) >= Month(@DataInicial)
                                            AND MONTH(DT_RECEITAGESTAOFISCAL) <= Month(@DataFinal)
                                            GROUP BY
                                            CD_RECEITA) AS LANCADO ON
                                        CONTFICHARECEITA.CD_PRIDEMEX                           > 0
                                    AND CONTFICHARECEITA.CD_EXERCICIO                       > 0
                                    AND CONTFICHARECEITA.CD_FICHAREC                        = LANCADO.CD_FICHAREC

                        WHERE   CONTFICHARECEITA.CD_PRIDEMEX             > 0
                                AND CONTFICHARECEITA.CD_EXERCICIO         = @Exercicio
                                AND CONTFICHARECEITA.CD_ENTIDADE    BETWEEN @Entidade
                                                                        AND CASE WHEN @Entidade    = 0 THEN 9999          ELSE @Entidade   END
                                AND CONTFICHARECEITA.CD_FICHAREC    BETWEEN 5000 AND 5999
                                AND COALESCE(CONTCATEGORIAECONOMICARECEITA.CD_CATEGORIAECONOMICARECEITA,CONTCONTACONTABIL.CD_CONTACONTABIL,CONTSUPRIMENTOFINANCEIROTIPO.CD_SUPRIMENTOFINANCEIROTIPO) IS NOT NULL
                        GROUP BY    CONTFICHARECEITA.CD_FICHAREC
                                    , CONTFICHARECEITA.DS_RECEITA
                                    , COALESCE(CONTFICHARECEITA.VL_ORCADO,0)
                                    , CONTFICHARECEITA.CD_CONTACONTABIL
                                    , CONTCONTACONTABIL.DS_CONTACONTABIL
                                    , COALESCE(LANCADO.VL_LANCADO,0)

                        ORDER BY    CONTFICHARECEITA.CD_FICHAREC";
            
            // Codigo and Descricao come straight from the ficha's CD_CONTACONTABIL and the joined
            // account's DS_CONTACONTABIL rather than from the three-way COALESCE. A ficha kept
            // only through its category or supply type therefore yields null Codigo and Descricao
            // columns. As in PesquisarReceitaOrcamentaria, VL_LANCADO is grouped rather than
            // summed, so repeated movement rows do not multiply it. The parameter object has the
            // same shape, so Dapper binds all four @ names.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataInicial = DataInicial, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Runs the SQL text from ProcedimentoHelper.ListarReceitaExtraOrcamentariaAntigo with
        /// Exercicio, Entidade and DataFinal only, in the same way as
        /// PesquisarReceitaOrcamentariaAntigo. The shape of the result depends entirely on that
        /// text's column aliases.
        /// </summary>
        public IList<Receita> PesquisarReceitaExtraOrcamentariaAntigo(int Exercicio, DateTime DataFinal, int Entidade)
        {
            // Exercicio selects the connection here and is also handed to the helper's SQL as
            // @Exercicio.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // The SQL text is requested from ProcedimentoHelper on each call, and its column
            // aliases decide which Receita properties get filled.
            var query = ProcedimentoHelper.ListarReceitaExtraOrcamentariaAntigo();

            // Only three members are supplied, so the helper's text can use @Exercicio, @Entidade
            // and @DataFinal but no start date, which matches the method having no DataInicial
            // argument.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Builds per-ficha totals from every credit-related entry up to DataFinal that lands on an
        /// account with CD_CONTACONTABILTIPO 13. After the union, inner joins drop entries whose
        /// CD_VINCULO, category or account has no match. Each remaining entry is attached to every
        /// ficha that shares its category. The entity range is tested on the entry's own
        /// CD_ENTIDADE, with 0 covering 0 to 9999. ValorCancelado is not selected, so it stays as
        /// Receita constructs it, and VL_ORCADO is not coalesced here, so a null value stays null.
        /// </summary>
        public IList<Receita> PesquisarCreditoTributario(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade)
        {
            // Exercicio chooses the connection here and, inside the SQL, restricts only the
            // revenue-movement branch of the union.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // The CREDITO union brings nine sources into one column list. It takes the credits
            // themselves, and their movements, recoded to 98 when movement type 1 meets action 3
            // and negated unless the movement type is 2 or the action is 3. Action-4 credits
            // appear again under their own category and CD_CONTALANCAMENTOCREDITO, after the first
            // branch filed them under the destination side. Movements of those credits go under
            // the destination side, and revenue movements are tagged 99, positive for 'D' and
            // negative otherwise. Permutative entries and their reversals are tagged 3 for the
            // origin side and 2 for the destination side, with reversals negated.
            var query = @"
                        SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                                , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                                , CONTFICHARECEITA.VL_ORCADO AS ValorOrcado
                                , CREC.CD_CATEGORIAECONOMICARECEITA AS Codigo
                                , CREC.NM_CATEGORIAECONOMICARECEITA AS Descricao
                                , SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 1  THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    + SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 2  THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    - SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 99 THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    - SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 3  THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    + SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 98 THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    - SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 4  THEN VL_CREDITO ELSE 0 END ELSE 0 END)-- AS VL_SALDOINICIAL
                                    + SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 1  THEN VL_CREDITO ELSE 0 END ELSE 0 END)-- AS VL_LANCAMENTO
                                    + SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 2  THEN VL_CREDITO ELSE 0 END ELSE 0 END) AS ValorLancado
                                , SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 99 THEN VL_CREDITO ELSE 0 END ELSE 0 END) AS ValorMes

                        FROM (
                                SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CASE WHEN CRED.CD_CREDITOACAOTIPO =4 THEN CRED.CD_CATEGORIAECONOMICARECEITADESTINO ELSE CRED.CD_CATEGORIAECONOMICARECEITA END CD_CATEGORIAECONOMICARECEITA
                                ,CASE WHEN CRED.CD_CREDITOACAOTIPO =4 THEN CRED.CD_CONTACONTABIL ELSE CRED.CD_CONTALANCAMENTOCREDITO END CD_CONTALANCAMENTOCREDITO
                                ,CRED.DT_CREDITO
                                ,CRED.VL_CREDITO
                                ,CRED.DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                WHERE
                                    CRED.DT_CREDITO                         <=  @DataFinal

                                UNION ALL

                        SELECT
                                    CASE
                                    WHEN CREDMOV.CD_CREDITOTIPO = 1 AND
                                            CRED.CD_CREDITOACAOTIPO = 3 THEN
                                            98
                                            ELSE
                                            CRED.CD_CREDITOACAOTIPO
                                    END AS CD_CREDITOACAOTIPO

                                ,CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTALANCAMENTOCREDITO
                                ,CREDMOV.DT_CREDITOMOVIMENTO AS DT_CREDITO
                                ,CASE WHEN CREDMOV.CD_CREDITOTIPO = 2 OR CD_CREDITOACAOTIPO = 3 THEN CREDMOV.VL_CREDITOMOVIMENTO ELSE CREDMOV.VL_CREDITOMOVIMENTO * -1 END AS VL_CREDITO
                                ,CREDMOV.DS_CREDITOMOVIMENTO AS DS_CREDITO
                                ,CREDMOV.CD_CREDITOTIPO AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,CREDMOV.CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                    INNER JOIN CONTCREDITOMOVIMENTO CREDMOV ON
                                        CREDMOV.ID_CREDITO                  = CRED.ID_CREDITO
                                WHERE
                                    CREDMOV.DT_CREDITOMOVIMENTO             <=  @DataFinal

                                UNION ALL

                        SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTALANCAMENTOCREDITO
                                ,CRED.DT_CREDITO
                                ,CRED.VL_CREDITO
                                ,CRED.DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                WHERE
                                    CRED.DT_CREDITO                         <=  @DataFinal
                                AND CRED.CD_CREDITOACAOTIPO = 4

                                UNION ALL

                        SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CD_CATEGORIAECONOMICARECEITADESTINO AS CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTACONTABIL AS CD_CONTALANCAMENTOCREDITO
                                ,CREDMOV.DT_CREDITOMOVIMENTO AS DT_CREDITO
                                ,CASE WHEN CREDMOV.CD_CREDITOTIPO = 2 THEN CREDMOV.VL_CREDITOMOVIMENTO ELSE CREDMOV.VL_CREDITOMOVIMENTO * -1 END AS VL_CREDITO
                                ,CREDMOV.DS_CREDITOMOVIMENTO AS DS_CREDITO
                                ,CREDMOV.CD_CREDITOTIPO AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,CREDMOV.CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                    INNER JOIN CONTCREDITOMOVIMENTO CREDMOV ON
                                        CREDMOV.ID_CREDITO                  = CRED.ID_CREDITO
                                WHERE
                                    CREDMOV.DT_CREDITOMOVIMENTO             <=  @DataFinal
                                AND CRED.CD_CREDITOACAOTIPO = 4

                                UNION ALL

                        SELECT
                                 99 AS CD_CREDITOACAOTIPO
                                ,CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA
                                ,CONTFICHARECEITA.CD_CONTACONTABIL
                                ,CONT_MOVIMENTACAO.DT_MOVTO AS DT_CREDITO
                                ,CASE WHEN FL_DEPRET = 'D' THEN VL_MOVIMENTO ELSE VL_MOVIMENTO * -1 END AS VL_CREDITO
                                ,'MOVIMENTO ' + CAST(CONT_MOVIMENTACAO.CD_CODIGO AS VARCHAR) + ' NA FICHA DA RECEITA N.' + CAST(CONTFICHARECEITA.CD_FICHAREC AS VARCHAR) DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,0 AS CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CONTFICHARECEITA.CD_ENTIDADE
                                ,CONTFICHARECEITA.CD_VINCULO
                                FROM CONTFICHARECEITA
                                    INNER JOIN CONT_MOVIMENTACAO ON
                                        CONT_MOVIMENTACAO.CD_FICHAREC       = CONTFICHARECEITA.CD_FICHAREC
                                    AND CONT_MOVIMENTACAO.CD_PRIDEMEX       = CONTFICHARECEITA.CD_PRIDEMEX
                                    AND CONT_MOVIMENTACAO.CD_EXERCICIO      = CONTFICHARECEITA.CD_EXERCICIO
                                    AND CONT_MOVIMENTACAO.CD_EXERCICIO      = @Exercicio
                                    AND CONT_MOVIMENTACAO.FL_TIPO           = 'R'
                                WHERE
                                    CONT_MOVIMENTACAO.DT_MOVTO              <=  @DataFinal

                                UNION ALL

                        SELECT
                                 3 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaORIGEM AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioORIGEM AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.VL_PERMUTATIVO AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DS_PERMUTATIVO AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULOORIGEM AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaOrigem IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioOrigem IS NOT NULL

                                Union All

                        SELECT
                                 3 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaORIGEM AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioORIGEM AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.vl_PermutativoEstorno *-1 AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.ds_PermutativoEstorno AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.cd_PermutativoEstorno CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULOORIGEM AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                    INNER JOIN CONTLANCAMENTOPERMUTATIVOESTORNO ON
                                        CONTLANCAMENTOPERMUTATIVOESTORNO.CD_PERMUTATIVO = CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaOrigem IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioOrigem IS NOT NULL

                                Union All

                        SELECT
                                 2 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.VL_PERMUTATIVO AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DS_PERMUTATIVO AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                , 0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULODESTINO AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino IS NOT NULL

                                Union All

                        SELECT
                                    2 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.vl_PermutativoEstorno *-1 AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.ds_PermutativoEstorno AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.cd_PermutativoEstorno CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULODESTINO AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                    INNER JOIN CONTLANCAMENTOPERMUTATIVOESTORNO ON
                                        CONTLANCAMENTOPERMUTATIVOESTORNO.CD_PERMUTATIVO = CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino IS NOT NULL

                        ) AS CREDITO
                            INNER JOIN CONTVINCULOS ON
                                CONTVINCULOS.CD_VINCULO                 = CREDITO.CD_VINCULO
                            INNER JOIN CONTCATEGORIAECONOMICARECEITA CREC ON
                                CREDITO.CD_CATEGORIAECONOMICARECEITA    = CREC.CD_CATEGORIAECONOMICARECEITA
                            INNER JOIN CONTCONTACONTABIL CCONTA ON
                                CCONTA.CD_CONTACONTABIL                 = CREDITO.CD_CONTALANCAMENTOCREDITO
                            INNER JOIN CONTFICHARECEITA ON
                                CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA = CREDITO.CD_CATEGORIAECONOMICARECEITA

                        WHERE   CCONTA.CD_CONTACONTABILTIPO                 = 13
                                AND CREDITO.CD_ENTIDADE    BETWEEN @Entidade
                                                                AND CASE WHEN @Entidade    = 0 THEN 9999          ELSE @Entidade   END

                        GROUP BY    CONTFICHARECEITA.CD_FICHAREC
                                    , CONTFICHARECEITA.DS_RECEITA
                                    , CONTFICHARECEITA.VL_ORCADO
                                    , CREC.CD_CATEGORIAECONOMICARECEITA
                                    , CREC.NM_CATEGORIAECONOMICARECEITA

                        ORDER BY    CONTFICHARECEITA.CD_FICHAREC";
            // ValorLancado is an opening balance, codes 1 + 2 − 99 − 3 + 98 − 4 dated before
            // @DataInicial, plus codes 1 + 2 dated from @DataInicial to @DataFinal. ValorMes is
            // only the code-99 rows of that window. For example, 100 under code 1 and 30 under
            // code 99 before the window, then 20 under code 1 and 10 under code 99 inside it, give
            // ValorLancado 100 − 30 + 20 = 90 and ValorMes 10. Rows with any other code add
            // nothing to either column.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataInicial = DataInicial, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Uses the same CREDITO union as PesquisarCreditoTributario but keeps accounts with
        /// CD_CONTACONTABILTIPO 15. In the balance, code 4 takes the place of code 1: code-4
        /// entries are added rather than subtracted, and code-1 entries are not counted at all. Row
        /// filtering, the join of each entry to every ficha with its category, the entity rule and
        /// the absence of ValorCancelado are the same as in that search.
        /// </summary>
        public IList<Receita> PesquisarDividaAtiva(int Exercicio, DateTime DataInicial, DateTime DataFinal, int Entidade)
        {
            // The connection is chosen for the requested year. The SQL below reads @Exercicio only
            // inside the revenue-movement branch, so the other branches take every credit and
            // permutative entry this connection reaches up to @DataFinal.
            _conn = ServidorHelper.ObterConexao(EnumTipoServidor.Contabilidade, Exercicio);

            // This query repeats the nine union branches of PesquisarCreditoTributario word for
            // word and differs only in the select formula and the account-type filter. A change to
            // one branch normally has to be made in both texts to keep the two reports consistent.
            var query = @"
                        SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                                , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                                , CONTFICHARECEITA.VL_ORCADO AS ValorOrcado
                                , CREC.CD_CATEGORIAECONOMICARECEITA AS Codigo
                                , CREC.NM_CATEGORIAECONOMICARECEITA AS Descricao
                                , SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 4  THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    - SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 99 THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    - SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 3  THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    + SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 98 THEN VL_CREDITO ELSE 0 END ELSE 0 END)
                                    + SUM(CASE WHEN DT_CREDITO <  @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 2  THEN VL_CREDITO ELSE 0 END ELSE 0 END)-- AS VL_SALDOANT
                                    + SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 4  THEN VL_CREDITO ELSE 0 END ELSE 0 END)-- AS VL_INSCRICAO
                                    + SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 2  THEN VL_CREDITO ELSE 0 END ELSE 0 END) AS ValorLancado
                                , SUM(CASE WHEN DT_CREDITO >= @DataInicial THEN CASE WHEN CD_CREDITOACAOTIPO = 99 THEN VL_CREDITO ELSE 0 END ELSE 0 END) AS ValorMes

                        FROM (
                                SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CASE WHEN CRED.CD_CREDITOACAOTIPO = 4 THEN CRED.CD_CATEGORIAECONOMICARECEITADESTINO ELSE CRED.CD_CATEGORIAECONOMICARECEITA END CD_CATEGORIAECONOMICARECEITA
                                ,CASE WHEN CRED.CD_CREDITOACAOTIPO = 4 THEN CRED.CD_CONTACONTABIL ELSE CRED.CD_CONTALANCAMENTOCREDITO END CD_CONTALANCAMENTOCREDITO
                                ,CRED.DT_CREDITO
                                ,CRED.VL_CREDITO
                                ,CRED.DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                WHERE
                                    CRED.DT_CREDITO                         <=  @DataFinal

                                UNION ALL

                        SELECT
                                    CASE
                                    WHEN CREDMOV.CD_CREDITOTIPO = 1 AND
                                            CRED.CD_CREDITOACAOTIPO = 3 THEN
                                            98
                                            ELSE
                                            CRED.CD_CREDITOACAOTIPO
                                    END AS CD_CREDITOACAOTIPO
                                ,CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTALANCAMENTOCREDITO
                                ,CREDMOV.DT_CREDITOMOVIMENTO AS DT_CREDITO
                                ,CASE WHEN CREDMOV.CD_CREDITOTIPO = 2 OR CD_CREDITOACAOTIPO = 3 THEN CREDMOV.VL_CREDITOMOVIMENTO ELSE CREDMOV.VL_CREDITOMOVIMENTO * -1 END AS VL_CREDITO
                                ,CREDMOV.DS_CREDITOMOVIMENTO AS DS_CREDITO
                                ,CREDMOV.CD_CREDITOTIPO AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,CREDMOV.CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                    INNER JOIN CONTCREDITOMOVIMENTO CREDMOV ON
                                        CREDMOV.ID_CREDITO              = CRED.ID_CREDITO
                                WHERE
                                    CREDMOV.DT_CREDITOMOVIMENTO         <=  @DataFinal

                                UNION ALL

                        SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTALANCAMENTOCREDITO
                                ,CRED.DT_CREDITO
                                ,CRED.VL_CREDITO
                                ,CRED.DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                WHERE
                                    CRED.DT_CREDITO                     <=  @DataFinal
                                AND CRED.CD_CREDITOACAOTIPO             = 4

                                UNION ALL

                                SELECT
                                 CRED.CD_CREDITOACAOTIPO
                                ,CD_CATEGORIAECONOMICARECEITADESTINO AS CD_CATEGORIAECONOMICARECEITA
                                ,CD_CONTACONTABIL AS CD_CONTALANCAMENTOCREDITO
                                ,CREDMOV.DT_CREDITOMOVIMENTO AS DT_CREDITO
                                ,CASE WHEN CREDMOV.CD_CREDITOTIPO = 2 THEN CREDMOV.VL_CREDITOMOVIMENTO ELSE CREDMOV.VL_CREDITOMOVIMENTO * -1 END AS VL_CREDITO
                                ,CREDMOV.DS_CREDITOMOVIMENTO AS DS_CREDITO
                                ,CREDMOV.CD_CREDITOTIPO AS CD_CREDITOTIPO
                                ,CRED.CD_CREDITO
                                ,CREDMOV.CD_CREDITOMOVIMENTO
                                ,CRED.CD_ENTIDADE
                                ,CRED.CD_VINCULO
                                FROM CONTCREDITO CRED
                                    INNER JOIN CONTCREDITOMOVIMENTO CREDMOV ON
                                        CREDMOV.ID_CREDITO                  = CRED.ID_CREDITO
                                WHERE
                                    CREDMOV.DT_CREDITOMOVIMENTO             <=  @DataFinal
                                AND CRED.CD_CREDITOACAOTIPO = 4

                                UNION ALL

                        SELECT
                                 99 AS CD_CREDITOACAOTIPO
                                ,CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA
                                ,CONTFICHARECEITA.CD_CONTACONTABIL
                                ,CONT_MOVIMENTACAO.DT_MOVTO AS DT_CREDITO
                                ,CASE WHEN FL_DEPRET = 'D' THEN VL_MOVIMENTO ELSE VL_MOVIMENTO * -1 END AS VL_CREDITO
                                ,'MOVIMENTO ' + CAST(CONT_MOVIMENTACAO.CD_CODIGO AS VARCHAR) + ' NA FICHA DA RECEITA N.' + CAST(CONTFICHARECEITA.CD_FICHAREC AS VARCHAR) DS_CREDITO
                                ,0 AS CD_CREDITOTIPO
                                ,0 AS CD_CREDITO
                                ,0 AS CD_CREDITOMOVIMENTO
                                ,CONTFICHARECEITA.CD_ENTIDADE
                                ,CONTFICHARECEITA.CD_VINCULO
                                FROM CONTFICHARECEITA
                                    INNER JOIN CONT_MOVIMENTACAO ON
                                        CONT_MOVIMENTACAO.CD_FICHAREC       = CONTFICHARECEITA.CD_FICHAREC
                                    AND CONT_MOVIMENTACAO.CD_PRIDEMEX       = CONTFICHARECEITA.CD_PRIDEMEX
                                    AND CONT_MOVIMENTACAO.CD_EXERCICIO      = CONTFICHARECEITA.CD_EXERCICIO
                                    AND CONT_MOVIMENTACAO.CD_EXERCICIO      = @Exercicio
                                    AND CONT_MOVIMENTACAO.FL_TIPO           = 'R'
                                WHERE
                                    CONT_MOVIMENTACAO.DT_MOVTO              <=  @DataFinal

                                UNION ALL

                        SELECT
                                 3 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaORIGEM AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioORIGEM AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.VL_PERMUTATIVO AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DS_PERMUTATIVO AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULOORIGEM AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaOrigem IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioOrigem IS NOT NULL

                                Union All

                        SELECT
                                 3 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaORIGEM AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioORIGEM AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.vl_PermutativoEstorno *-1 AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.ds_PermutativoEstorno AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.cd_PermutativoEstorno CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULOORIGEM AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                    INNER JOIN CONTLANCAMENTOPERMUTATIVOESTORNO ON
                                        CONTLANCAMENTOPERMUTATIVOESTORNO.CD_PERMUTATIVO = CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaOrigem IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioOrigem IS NOT NULL

                                Union All

                        SELECT
                                 2 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.VL_PERMUTATIVO AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.DS_PERMUTATIVO AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                , 0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULODESTINO AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVO.DT_PERMUTATIVO            <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino IS NOT NULL

                                Union All

                        SELECT
                                    2 CD_CREDITOACAOTIPO
                                ,CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino AS CD_CATEGORIAECONOMICARECEITA
                                ,CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino AS CD_CONTALANCAMENTOCREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno AS DT_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.vl_PermutativoEstorno *-1 AS VL_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.ds_PermutativoEstorno AS DS_CREDITO
                                ,-1 AS CD_CREDITOTIPO
                                ,0 CD_CREDITO
                                ,CONTLANCAMENTOPERMUTATIVOESTORNO.cd_PermutativoEstorno CD_CREDITOMOVIMENTO
                                ,CONTLANCAMENTOPERMUTATIVO.CD_ENTIDADE
                                ,CONTLANCAMENTOPERMUTATIVO.CD_VINCULODESTINO AS CD_VINCULO
                                FROM CONTLANCAMENTOPERMUTATIVO
                                    INNER JOIN CONTLANCAMENTOPERMUTATIVOESTORNO ON
                                        CONTLANCAMENTOPERMUTATIVOESTORNO.CD_PERMUTATIVO = CONTLANCAMENTOPERMUTATIVO.CD_PERMUTATIVO
                                Where
                                    CONTLANCAMENTOPERMUTATIVOESTORNO.dt_PermutativoEstorno          <=   @DataFinal
                                AND CONTLANCAMENTOPERMUTATIVO.cd_CategoriaEconomicaReceitaDestino   IS NOT NULL
                                AND CONTLANCAMENTOPERMUTATIVO.cd_ContaCreditoTributarioDestino      IS NOT NULL
                        ) AS CREDITO
                            INNER JOIN CONTVINCULOS ON
                                CONTVINCULOS.CD_VINCULO                 = CREDITO.CD_VINCULO
                            INNER JOIN CONTCATEGORIAECONOMICARECEITA CREC ON
                                CREDITO.CD_CATEGORIAECONOMICARECEITA    = CREC.CD_CATEGORIAECONOMICARECEITA
                            INNER JOIN CONTCONTACONTABIL CCONTA ON
                                CCONTA.CD_CONTACONTABIL                 = CREDITO.CD_CONTALANCAMENTOCREDITO
                            INNER JOIN CONTFICHARECEITA ON
                                CONTFICHARECEITA.CD_CATEGORIAECONOMICARECEITA = CREDITO.CD_CATEGORIAECONOMICARECEITA

                        WHERE
                                CCONTA.CD_CONTACONTABILTIPO = 15
                                AND CREDITO.CD_ENTIDADE    BETWEEN @Entidade
                                                                AND CASE WHEN @Entidade    = 0 THEN 9999          ELSE @Entidade   END

                        GROUP BY
                                    CONTFICHARECEITA.CD_FICHAREC
                                    ,CONTFICHARECEITA.DS_RECEITA
                                    ,CONTFICHARECEITA.VL_ORCADO
                                    ,CREC.CD_CATEGORIAECONOMICARECEITA
                                    ,CREC.NM_CATEGORIAECONOMICARECEITA

                        ORDER BY
                                    CONTFICHARECEITA.CD_FICHAREC";
            // ValorLancado is an opening balance, codes 4 − 99 − 3 + 98 + 2 before @DataInicial,
            // plus codes 4 + 2 inside the window. For example, 200 under code 4, 50 under 99 and
            // 20 under 3 before the window, then 40 under 4 and 10 under 2 inside it, give 200 −
            // 50 − 20 + 40 + 10 = 180. ValorMes is the window's code-99 total, and Dapper maps the
            // aliases onto Receita as in the other searches.
            return _conn.Query<Receita>(query, new { Exercicio = Exercicio, Entidade = Entidade, DataInicial = DataInicial, DataFinal = DataFinal }).ToList();
        }

        /// <summary>
        /// Maps a DataTable into Receita objects by the raw column names CD_FICHAREC, CD_RECEITA,
        /// DS_RECEITA, DS_FICHAREC, VL_ORCADO, VL_LANCADO, VL_NO_MES and VL_CANCELADA, not the
        /// aliases the Dapper searches use, so it fits only tables that contain those columns. A
        /// table lacking any of them makes the DataRow indexer throw ArgumentException on the first
        /// row.
        /// </summary>
        private List<Receita> ConvertToModel(DataTable dt)
        {
            // The list starts empty, so an empty table yields an empty list rather than null.
            List<Receita> list = new List<Receita>();
            // The list keeps the order of dt.Rows, one Receita per row.
            foreach (DataRow row in dt.Rows)
            {
                // Numeric cells go through the AsLong and AsDecimal helpers, and text cells
                // through ToString. A DBNull text cell comes out as String.Empty, because that is
                // what DBNull.ToString returns.
                list.Add(new Receita
                {
                    Ficha = row["CD_FICHAREC"].AsLong(),
                    Codigo = row["CD_RECEITA"].AsLong(),
                    Descricao = row["DS_RECEITA"].ToString(),
                    DescricaoFicha = row["DS_FICHAREC"].ToString(),
                    ValorOrcado = row["VL_ORCADO"].AsDecimal(),
                    ValorLancado = row["VL_LANCADO"].AsDecimal(),
                    ValorMes = row["VL_NO_MES"].AsDecimal(),
                    ValorCancelado = row["VL_CANCELADA"].AsDecimal()
                });
            }
            // Returns the filled list; the caller owns it, and nothing else in this class keeps a
            // reference to it.
            return list;
        }
    }
}
