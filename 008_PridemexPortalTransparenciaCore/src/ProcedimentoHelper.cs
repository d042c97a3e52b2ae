/*
 * Builds the SQL text for revenue and expense listings. Every method takes no arguments and
 * returns a fixed query string, which the caller runs with its own named parameters. Nothing is
 * shared between methods and no call order matters, so each string stands alone. The revenue
 * queries start from CONTFICHARECEITA. The expense queries start from commitments, liquidations or
 * money movements and join supplier, expense record, modality and function tables to label each
 * total. Every query filters by an entity range, and the expense variants ending in Antigo read
 * modality, category and destination from ds_licitacao, cd_categecon and the cd_audesp columns.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Core
{
    /// <summary>
    /// Holds only query texts and keeps no fields, so every call returns the same string no matter
    /// which thread calls it. The AS aliases are the names the result columns carry, so renaming an
    /// alias changes the name a reader of the result sees.
    /// </summary>
    public static class ProcedimentoHelper
    {
        public static string ListarReceitasOrcamentariasAntigo()
        {
            // ValorMes adds the VL_MOVIMENTO of movements flagged FL_DEPRET 'D', and
            // ValorCancelado adds those flagged 'R'. Movements with any other flag count in
            // neither. Example: movements D 500, D 250 and R 100 for one ficha give ValorMes 750
            // and ValorCancelado 100. A ficha with no movement still appears, because the join is
            // LEFT, and COALESCE turns its empty sums into 0.
            string sqlComand = @"
                SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                        , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                        , COALESCE(CONTFICHARECEITA.VL_ORCADO,0) AS ValorOrcado
		                , REPLACE(CONTFICHARECEITA.cd_Receita, '.', '') AS Codigo
		                , CONTFICHARECEITA.ds_Receita AS Descricao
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
                        LEFT JOIN CONT_MOVIMENTACAO
                            ON CONTFICHARECEITA.CD_PRIDEMEX       = CONT_MOVIMENTACAO.CD_PRIDEMEX
                            AND CONTFICHARECEITA.CD_EXERCICIO   = CONT_MOVIMENTACAO.CD_EXERCICIO
                            AND CONTFICHARECEITA.CD_FICHAREC    = CONT_MOVIMENTACAO.CD_FICHAREC
                            AND CONT_MOVIMENTACAO.FL_TIPO       = 'R'
                            AND CONT_MOVIMENTACAO.DT_MOVTO      <= @DataFinal

			            INNER JOIN CONTRECEITAAUDESP
                            ON CONTRECEITAAUDESP.CD_PRIDEMEX              = CONTFICHARECEITA.CD_PRIDEMEX
                            AND CONTRECEITAAUDESP.CD_EXERCICIO          = CONTFICHARECEITA.CD_EXERCICIO
                            AND CONTRECEITAAUDESP.CD_RECEITAAUDESP      = CONTFICHARECEITA.CD_RECEITAAUDESP
                        INNER JOIN CONTPLANOCONTAAUDESP
                            ON CONTPLANOCONTAAUDESP.CD_PRIDEMEX           = CONTRECEITAAUDESP.CD_PRIDEMEX
                            AND CONTPLANOCONTAAUDESP.CD_EXERCICIO       = CONTRECEITAAUDESP.CD_EXERCICIO
                            AND CONTPLANOCONTAAUDESP.CD_CONTACONTABILAUDESP   = CASE WHEN LEFT(CONTFICHARECEITA.CD_RECEITA,1) = 9
                                                                                    THEN CONTRECEITAAUDESP.CD_CONTADEDUCAOAUDESP
                                                                                    ELSE CONTRECEITAAUDESP.CD_CONTARECEITAAUDESP
                                                                                END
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

                WHERE   CONTFICHARECEITA.CD_PRIDEMEX > 0
                        AND CONTFICHARECEITA.CD_EXERCICIO = @Exercicio
                        AND CONTFICHARECEITA.CD_ENTIDADE BETWEEN @Entidade
                        AND CASE WHEN @Entidade = 0 THEN 9999 ELSE @Entidade END

                GROUP BY    CONTFICHARECEITA.CD_FICHAREC
                            , CONTFICHARECEITA.DS_RECEITA
                            , COALESCE(CONTFICHARECEITA.VL_ORCADO, 0)
                            , REPLACE(CONTFICHARECEITA.cd_Receita, '.', '')
			                , COALESCE(LANCADO.VL_LANCADO, 0)

                ORDER BY    CONTFICHARECEITA.CD_FICHAREC";

            // The same literal comes back on every call. Parameter values are never placed into
            // the text, so they reach the database only through the caller's bound parameters.
            return sqlComand;
        }

        /// <summary>
        /// Same revenue listing and parameters as ListarReceitasOrcamentariasAntigo, narrowed to
        /// fichas numbered 5000 through 5999.
        /// </summary>
        public static string ListarReceitaExtraOrcamentariaAntigo()
        {
            // The extra ficha condition is inclusive at both ends: fichas 5000 and 5999 are
            // listed, and 4999 and 6000 are not. The cumulative movement sums, the AUDESP joins
            // and the entity range otherwise match the budget revenue text. The two are separate
            // literals, so a change made to one is not picked up by the other.
            string sqlComand = @"
                SELECT  CONTFICHARECEITA.CD_FICHAREC AS Ficha
                        , CONTFICHARECEITA.DS_RECEITA AS DescricaoFicha
                        , COALESCE(CONTFICHARECEITA.VL_ORCADO,0) AS ValorOrcado
		                , REPLACE(CONTFICHARECEITA.cd_Receita, '.', '') AS Codigo
		                , CONTFICHARECEITA.ds_Receita AS Descricao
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
		                INNER JOIN CONTRECEITAAUDESP
                            ON CONTRECEITAAUDESP.CD_PRIDEMEX              = CONTFICHARECEITA.CD_PRIDEMEX
                            AND CONTRECEITAAUDESP.CD_EXERCICIO          = CONTFICHARECEITA.CD_EXERCICIO
                            AND CONTRECEITAAUDESP.CD_RECEITAAUDESP      = CONTFICHARECEITA.CD_RECEITAAUDESP
                        INNER JOIN CONTPLANOCONTAAUDESP
                            ON CONTPLANOCONTAAUDESP.CD_PRIDEMEX           = CONTRECEITAAUDESP.CD_PRIDEMEX
                            AND CONTPLANOCONTAAUDESP.CD_EXERCICIO       = CONTRECEITAAUDESP.CD_EXERCICIO
                            AND CONTPLANOCONTAAUDESP.CD_CONTACONTABILAUDESP   = CASE WHEN LEFT(CONTFICHARECEITA.CD_RECEITA,1) = 9
                                                                                    THEN CONTRECEITAAUDESP.CD_CONTADEDUCAOAUDESP
                                                                                    ELSE CONTRECEITAAUDESP.CD_CONTARECEITAAUDESP
                                                                                END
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

                WHERE   CONTFICHARECEITA.CD_PRIDEMEX             > 0
                        AND CONTFICHARECEITA.CD_EXERCICIO         = @Exercicio
                        AND CONTFICHARECEITA.CD_ENTIDADE    BETWEEN @Entidade
                                                                AND CASE WHEN @Entidade    = 0 THEN 9999          ELSE @Entidade   END
                        AND CONTFICHARECEITA.CD_FICHAREC    BETWEEN 5000 AND 5999

                GROUP BY    CONTFICHARECEITA.CD_FICHAREC
                            , CONTFICHARECEITA.DS_RECEITA
                            , COALESCE(CONTFICHARECEITA.VL_ORCADO,0)
			                , REPLACE(CONTFICHARECEITA.cd_Receita, '.', '')
			                , CONTFICHARECEITA.ds_Receita
                            , COALESCE(LANCADO.VL_LANCADO,0)

                ORDER BY    CONTFICHARECEITA.CD_FICHAREC";

            // Returned as is. The 5000 to 5999 range is written into the text and cannot be
            // changed through a parameter.
            return sqlComand;
        }

        #region Despesas

        /// <summary>
        /// Lista despesas empenhadas
        /// </summary>
        public static string ListarDespesasEmpenhadas()
        {
            // Parameters are @exer for the exercise, @emissaoInicial and @emissaoFinal as an
            // inclusive issue-date range, @codigoFornecedor and @entidade. A commitment enters
            // only when its FL_TIPO is '1', or when it is '3' with CD_EMPENHOB_BASE 0. A type 3
            // row with a nonzero base sub-number is left out.
            return @"
                SELECT	CE.CD_EMPENHO                                               AS CodigoEmpenho
		                , CE.CD_EMPENHOB                                            AS CodigoEmpenhoB
		                , CE.DT_EMISSAO                                             AS Data
                        , CE.cd_fornecedor                                          AS CodigoFornecedor
                        , CF.ds_cgc                                                 AS CPFCNPJ
		                , CF.ds_nome                                                AS NomeCredorFornecedor
		                , CE.NR_LICITACAO                                           AS Licitacao
		                , ITEMEMPENHO.DS_HISTORICO                                  AS DescricaoHistorico
		                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')	AS TipoModalidade
		                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')			AS Funcao
		                , SUM(CE.VL_EMPENHO)                                        AS ValorEmpenhado
                        , CFD.cd_projativ                                           AS CodigoAcao
                        , CE.cd_Orgao                                               AS CodigoOrgao
                        , CFD.cd_programa                                           AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)                                   AS CodigoSubFuncao
                        , CE.cd_CategoriaEconomicaDespesa                           AS CodigoCategoria
                        , CE.cd_DestinacaoRecurso                                   AS CodigoDestinacaoRecurso
                        , CFD.cd_fichadesp                                          AS CodigoFicha
                        , COALESCE(CE.ds_Processo,'')                               AS DescricaoProcesso

                FROM	CONTEMPENHOS CE
		                INNER JOIN CONTFORNECEDORES CF
			                ON CE.CD_PRIDEMEX = CF.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CF.CD_EXERCICIO
			                AND CE.CD_FORNECEDOR = CF.CD_FORNECEDOR
		                INNER JOIN CONTFICHADESPESA CFD
			                ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                LEFT JOIN CONTMODALIDADEDESPESA
			                ON CE.CD_MODALIDADEDESPESA = CONTMODALIDADEDESPESA.CD_MODALIDADEDESPESA
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS
			                ON CONTFUNCOESPROGRAMATICAS.CD_FUNCAO = CFD.CD_FUNCAO
                        LEFT JOIN (
			                SELECT	CD_PRIDEMEX
					                , CD_EXERCICIO
					                , CD_EMPENHO
					                , CD_EMPENHOB
					                , MIN(CAST(DS_DESCRICAO AS varchar(1000))) AS DS_HISTORICO
			                FROM	CONTITENSEMPENHO
                            WHERE	CAST(DS_DESCRICAO AS VARCHAR(1000)) <> ''
                            GROUP BY	CD_PRIDEMEX
                                        , CD_EXERCICIO
                                        , CD_EMPENHO
                                        , CD_EMPENHOB
		                ) AS ITEMEMPENHO
			                ON ITEMEMPENHO.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND ITEMEMPENHO.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND ITEMEMPENHO.CD_EMPENHO = CE.CD_EMPENHO
			                AND ITEMEMPENHO.CD_EMPENHOB = CE.CD_EMPENHOB

                WHERE	CE.CD_EXERCICIO = @exer
                        AND CE.DT_EMISSAO BETWEEN @emissaoInicial AND @emissaoFinal
                        AND CF.CD_FORNECEDOR = CASE
			                WHEN COALESCE(@codigoFornecedor,0) > 0 THEN @codigoFornecedor
			                ELSE CF.cd_fornecedor
		                END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END
                        AND (CE.FL_TIPO='1' OR (CE.FL_TIPO='3' AND CE.CD_EMPENHOB_BASE = 0))

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , CE.DT_EMISSAO
                            , CE.cd_fornecedor
                            , CF.ds_cgc
                            , CF.ds_nome
			                , CE.NR_LICITACAO
			                , ITEMEMPENHO.DS_HISTORICO
			                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')
			                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , CE.cd_CategoriaEconomicaDespesa
			                , CE.cd_DestinacaoRecurso
                            , CFD.cd_fichadesp
                            , COALESCE(CE.ds_Processo,'')

                ORDER BY	CE.DT_EMISSAO
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Same commitment listing, filters and grouping as ListarDespesasEmpenhadas, with
        /// modality, category and resource destination taken from other columns.
        /// </summary>
        public static string ListarDespesasEmpenhadasAntigo()
        {
            // Modality is looked up by matching CE.ds_Licitacao to
            // CONTMODALIDADEDESPESA.CD_MODALIDAde, and its name is shown from ds_modalidade. When
            // there is no match the column is an empty string.
            return @"
                SELECT	CE.CD_EMPENHO											AS CodigoEmpenho
		                , CE.CD_EMPENHOB										AS CodigoEmpenhoB
		                , CE.DT_EMISSAO											AS Data
                        , CE.cd_fornecedor										AS CodigoFornecedor
                        , CF.ds_cgc												AS CPFCNPJ
		                , CF.ds_nome											AS NomeCredorFornecedor
		                , CE.NR_LICITACAO										AS Licitacao
		                , ITEMEMPENHO.DS_HISTORICO								AS DescricaoHistorico
		                , COALESCE(CONTMODALIDADEDESPESA.ds_modalidade,'')				AS TipoModalidade
		                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')				AS Funcao
		                , SUM(CE.VL_EMPENHO)									AS ValorEmpenhado
                        , CFD.cd_projativ										AS CodigoAcao
                        , CE.cd_Orgao											AS CodigoOrgao
                        , CFD.cd_programa										AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)								AS CodigoSubFuncao
                        , REPLACE(CE.cd_categecon, '.', '')				AS CodigoCategoria
                        , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')	AS CodigoDestinacaoRecurso
                        , CFD.cd_fichadesp										AS CodigoFicha
                        , COALESCE(CE.ds_Processo,'')							AS DescricaoProcesso

                FROM	CONTEMPENHOS CE
		                INNER JOIN CONTFORNECEDORES CF
			                ON CE.CD_PRIDEMEX = CF.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CF.CD_EXERCICIO
			                AND CE.CD_FORNECEDOR = CF.CD_FORNECEDOR
		                INNER JOIN CONTFICHADESPESA CFD
			                ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                LEFT JOIN CONTMODALIDADEDESPESA
			                ON CE.ds_Licitacao = CONTMODALIDADEDESPESA.CD_MODALIDAde
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS
			                ON CONTFUNCOESPROGRAMATICAS.CD_FUNCAO = CFD.CD_FUNCAO
                        LEFT JOIN (
			                SELECT	CD_PRIDEMEX
					                , CD_EXERCICIO
					                , CD_EMPENHO
					                , CD_EMPENHOB
					                , MIN(CAST(DS_DESCRICAO AS varchar(1000))) AS DS_HISTORICO
			                FROM	CONTITENSEMPENHO
                            WHERE	CAST(DS_DESCRICAO AS VARCHAR(1000)) <> ''
                            GROUP BY	CD_PRIDEMEX
                                        , CD_EXERCICIO
                                        , CD_EMPENHO
                                        , CD_EMPENHOB
		                ) AS ITEMEMPENHO
			                ON ITEMEMPENHO.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND ITEMEMPENHO.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND ITEMEMPENHO.CD_EMPENHO = CE.CD_EMPENHO
			                AND ITEMEMPENHO.CD_EMPENHOB = CE.CD_EMPENHOB

                WHERE	CE.CD_EXERCICIO = @exer
                        AND CE.DT_EMISSAO BETWEEN @emissaoInicial AND @emissaoFinal
                        AND CF.CD_FORNECEDOR = CASE
			                WHEN @codigoFornecedor > 0 THEN @codigoFornecedor
			                ELSE CF.cd_fornecedor
		                END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END
                        AND (CE.FL_TIPO='1' OR (CE.FL_TIPO='3' AND CE.CD_EMPENHOB_BASE = 0))

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , CE.DT_EMISSAO
                            , CE.cd_fornecedor
                            , CF.ds_cgc
                            , CF.ds_nome
			                , CE.NR_LICITACAO
			                , ITEMEMPENHO.DS_HISTORICO
			                , COALESCE(CONTMODALIDADEDESPESA.ds_modalidade,'')
			                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , REPLACE(CE.cd_categecon, '.', '')
			                , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')
                            , CFD.cd_fichadesp
                            , COALESCE(CE.ds_Processo,'')

                ORDER BY	CE.DT_EMISSAO
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Obtem uma nota de empenho
        /// </summary>
        public static string ObterNotaEmpenho()
        {
            // Returns text identical to ListarDespesasEmpenhadas, with the same parameters and
            // columns. The two strings are separate literals, so editing one leaves the other
            // unchanged. The text has no commitment-number parameter, so the rows it returns are
            // narrowed only by the exercise, the date range, the supplier and the entity.
            return @"
                SELECT	CE.CD_EMPENHO                                               AS CodigoEmpenho
		                , CE.CD_EMPENHOB                                            AS CodigoEmpenhoB
		                , CE.DT_EMISSAO                                             AS Data
                        , CE.cd_fornecedor                                          AS CodigoFornecedor
                        , CF.ds_cgc                                                 AS CPFCNPJ
		                , CF.ds_nome                                                AS NomeCredorFornecedor
		                , CE.NR_LICITACAO                                           AS Licitacao
		                , ITEMEMPENHO.DS_HISTORICO                                  AS DescricaoHistorico
		                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')	AS TipoModalidade
		                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')			AS Funcao
		                , SUM(CE.VL_EMPENHO)                                        AS ValorEmpenhado
                        , CFD.cd_projativ                                           AS CodigoAcao
                        , CE.cd_Orgao                                               AS CodigoOrgao
                        , CFD.cd_programa                                           AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)                                   AS CodigoSubFuncao
                        , CE.cd_CategoriaEconomicaDespesa                           AS CodigoCategoria
                        , CE.cd_DestinacaoRecurso                                   AS CodigoDestinacaoRecurso
                        , CFD.cd_fichadesp                                          AS CodigoFicha
                        , COALESCE(CE.ds_Processo,'')                               AS DescricaoProcesso

                FROM	CONTEMPENHOS CE
		                INNER JOIN CONTFORNECEDORES CF
			                ON CE.CD_PRIDEMEX = CF.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CF.CD_EXERCICIO
			                AND CE.CD_FORNECEDOR = CF.CD_FORNECEDOR
		                INNER JOIN CONTFICHADESPESA CFD
			                ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                LEFT JOIN CONTMODALIDADEDESPESA
			                ON CE.CD_MODALIDADEDESPESA = CONTMODALIDADEDESPESA.CD_MODALIDADEDESPESA
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS
			                ON CONTFUNCOESPROGRAMATICAS.CD_FUNCAO = CFD.CD_FUNCAO
                        LEFT JOIN (
			                SELECT	CD_PRIDEMEX
					                , CD_EXERCICIO
					                , CD_EMPENHO
					                , CD_EMPENHOB
					                , MIN(CAST(DS_DESCRICAO AS varchar(1000))) AS DS_HISTORICO
			                FROM	CONTITENSEMPENHO
                            WHERE	CAST(DS_DESCRICAO AS VARCHAR(1000)) <> ''
                            GROUP BY	CD_PRIDEMEX
                                        , CD_EXERCICIO
                                        , CD_EMPENHO
                                        , CD_EMPENHOB
		                ) AS ITEMEMPENHO
			                ON ITEMEMPENHO.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND ITEMEMPENHO.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND ITEMEMPENHO.CD_EMPENHO = CE.CD_EMPENHO
			                AND ITEMEMPENHO.CD_EMPENHOB = CE.CD_EMPENHOB

                WHERE	CE.CD_EXERCICIO = @exer
                        AND CE.DT_EMISSAO BETWEEN @emissaoInicial AND @emissaoFinal
                        AND CF.CD_FORNECEDOR = CASE
			                WHEN COALESCE(@codigoFornecedor,0) > 0 THEN @codigoFornecedor
			                ELSE CF.cd_fornecedor
		                END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END
                        AND (CE.FL_TIPO='1' OR (CE.FL_TIPO='3' AND CE.CD_EMPENHOB_BASE = 0))

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , CE.DT_EMISSAO
                            , CE.cd_fornecedor
                            , CF.ds_cgc
                            , CF.ds_nome
			                , CE.NR_LICITACAO
			                , ITEMEMPENHO.DS_HISTORICO
			                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')
			                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , CE.cd_CategoriaEconomicaDespesa
			                , CE.cd_DestinacaoRecurso
                            , CFD.cd_fichadesp
                            , COALESCE(CE.ds_Processo,'')

                ORDER BY	CE.DT_EMISSAO
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Lista despesas liquidadas
        /// </summary>
        public static string ListarDespesasLiquidadas()
        {
            // Lists liquidations of commitments whose FL_TIPO is 1, within an inclusive
            // liquidation-date range. Parameters are @exercicio, @dataInicial, @dataFinal,
            // @fornecedor and @entidade. An @fornecedor of 0 or less lets every supplier through,
            // and the entity range treats 0 as 0 to 9999.
            return @"
                SELECT	CE.CD_EMPENHO											    AS CodigoEmpenho
		                , CE.CD_EMPENHOB											AS CodigoEmpenhoB
		                , CONTFORNECEDORES.DS_CGC                                   AS CPFCNPJ
		                , CE.CD_FORNECEDOR											AS CodigoFornecedor
		                , CONTFORNECEDORES.DS_NOME                                  AS NomeCredorFornecedor
		                , CEL.DS_LIQUIDACAO                                         AS DescricaoHistorico
		                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')   AS TipoModalidade
		                , CE.NR_LICITACAO											AS Licitacao
		                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')			AS Funcao
		                , CE.CD_FICHADESP											AS CodigoFicha
		                , CEL.DT_LIQUIDA						                AS Data
		                , CEL.CD_LIQUIDACAO					                    AS CodigoLiquidacao
		                , SUM(CASE
                            WHEN CEL.FL_TIPO = 'L' THEN CEL.VL_EMPENHO
				            ELSE CEL.VL_EMPENHO * -1
			            END)    													AS ValorLiquidado
		                , CFD.cd_projativ                                           AS CodigoAcao
                        , CE.cd_Orgao                                               AS CodigoOrgao
                        , CFD.cd_programa                                           AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)                                   AS CodigoSubFuncao
                        , CE.cd_CategoriaEconomicaDespesa                           AS CodigoCategoria
                        , CE.cd_DestinacaoRecurso                                   AS CodigoDestinacaoRecurso

                FROM 	CONTEMPENHOLIQUIDACAO CEL
		                INNER JOIN CONTEMPENHOS CE
			                ON CE.CD_PRIDEMEX = CEL.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CEL.CD_EXERCICIO
			                AND CE.CD_EMPENHO = CEL.CD_EMPENHO
			                AND (CE.CD_EMPENHOB = CEL.CD_EMPENHOB
				                OR CE.DT_VENCIMENTO = CEL.DT_VENCIMENTO)
		                INNER JOIN CONTFICHADESPESA CFD
			                ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                INNER JOIN CONTFORNECEDORES
			                ON CE.CD_PRIDEMEX = CONTFORNECEDORES.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CONTFORNECEDORES.CD_EXERCICIO
			                AND CE.CD_FORNECEDOR = CONTFORNECEDORES.CD_FORNECEDOR
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS ORGAO
			                ON ORGAO.CD_UNIDORCA = LEFT(CFD.CD_UNIDORCA,2) + '.00.00'
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEORCAMENTARIA
			                ON UNIDADEORCAMENTARIA.CD_UNIDORCA = LEFT(CFD.CD_UNIDORCA,6) + '00'
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEEXECUTORA
			                ON UNIDADEEXECUTORA.CD_UNIDORCA = CFD.CD_UNIDORCA
		                LEFT JOIN CONTPROJETOATIVIDADE
			                ON CONTPROJETOATIVIDADE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CONTPROJETOATIVIDADE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CONTPROJETOATIVIDADE.CD_PROJATIV = CFD.CD_PROJATIV
		                LEFT JOIN CONTCATEGORIAECONOMICADESPESA
			                ON CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA = CE.CD_CATEGORIAECONOMICADESPESA
		                LEFT JOIN CONTMODALIDADEDESPESA
			                ON CE.CD_MODALIDADEDESPESA = CONTMODALIDADEDESPESA.CD_MODALIDADEDESPESA
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS
			                ON CONTFUNCOESPROGRAMATICAS.CD_FUNCAO = CFD.CD_FUNCAO
		                LEFT JOIN CONTDESTINACAORECURSO
			                ON CE.CD_DESTINACAORECURSO = CONTDESTINACAORECURSO.CD_DESTINACAORECURSO

                WHERE	CE.CD_EXERCICIO = @exercicio
                        AND CEL.DT_LIQUIDA BETWEEN @dataInicial AND @dataFinal
                        AND CONTFORNECEDORES.CD_FORNECEDOR = CASE
                        	WHEN @fornecedor > 0 THEN @fornecedor
                        	ELSE CONTFORNECEDORES.CD_FORNECEDOR
                        END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END
                        AND CE.FL_TIPO = 1

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , CONTFORNECEDORES.DS_CGC
			                , CE.CD_FORNECEDOR
			                , CONTFORNECEDORES.DS_NOME
			                , CEL.DS_LIQUIDACAO
			                , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')
			                , CE.NR_LICITACAO
			                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
			                , CE.CD_FICHADESP
			                , CEL.DT_LIQUIDA
			                , CEL.CD_LIQUIDACAO
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , CE.cd_CategoriaEconomicaDespesa
			                , CE.cd_DestinacaoRecurso

                ORDER BY	CEL.DT_LIQUIDA
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Returns the same columns as ListarDespesasLiquidadas with the same sign rule and
        /// filters. Modality comes from ds_licitacao matched against cd_modalidade. Category and
        /// destination are built from cd_categecon and from cd_audesp_fonte plus
        /// cd_audesp_aplicacao, with the dots removed. In this version the unit and project joins
        /// also match on CD_PRIDEMEX and CD_EXERCICIO, and none of them feeds an output column.
        /// </summary>
        public static string ListarDespesasLiquidadasAntigo()
        {
            // Callers bind the same five parameters as for ListarDespesasLiquidadas. A null
            // @fornecedor makes the CASE test unknown, so the row's own supplier is used and all
            // suppliers pass, as with 0. The commitment filter compares FL_TIPO with the number 1,
            // and the liquidation date range is inclusive at both ends.
            return @"
                SELECT	CE.CD_EMPENHO											AS CodigoEmpenho
		                , CE.CD_EMPENHOB										AS CodigoEmpenhoB
		                , CONTFORNECEDORES.DS_CGC								AS CPFCNPJ
		                , CE.CD_FORNECEDOR										AS CodigoFornecedor
		                , CONTFORNECEDORES.DS_NOME								AS NomeCredorFornecedor
		                , CEL.DS_LIQUIDACAO										AS DescricaoHistorico
		                , COALESCE(CONTMODALIDADEDESPESA.ds_modalidade,'')				AS TipoModalidade
		                , CE.NR_LICITACAO										AS Licitacao
		                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')				AS Funcao
		                , CE.CD_FICHADESP										AS CodigoFicha
		                , CEL.DT_LIQUIDA										AS Data
		                , CEL.CD_LIQUIDACAO										AS CodigoLiquidacao
		                , SUM(CASE
                            WHEN CEL.FL_TIPO = 'L' THEN CEL.VL_EMPENHO
			                ELSE CEL.VL_EMPENHO * -1
		                END)    												AS ValorLiquidado
		                , CFD.cd_projativ										AS CodigoAcao
                        , CE.cd_Orgao											AS CodigoOrgao
                        , CFD.cd_programa										AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)								AS CodigoSubFuncao
                        , REPLACE(CE.cd_categecon, '.', '')				AS CodigoCategoria
		                , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')	AS CodigoDestinacaoRecurso

                FROM 	CONTEMPENHOLIQUIDACAO CEL
		                INNER JOIN CONTEMPENHOS CE
			                ON CE.CD_PRIDEMEX = CEL.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CEL.CD_EXERCICIO
			                AND CE.CD_EMPENHO = CEL.CD_EMPENHO
			                AND (CE.CD_EMPENHOB = CEL.CD_EMPENHOB
				                OR CE.DT_VENCIMENTO = CEL.DT_VENCIMENTO)
		                INNER JOIN CONTFICHADESPESA CFD
			                ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
			                AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                INNER JOIN CONTFORNECEDORES
			                ON CE.CD_PRIDEMEX = CONTFORNECEDORES.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO = CONTFORNECEDORES.cd_exercicio
			                AND CE.CD_FORNECEDOR = CONTFORNECEDORES.cd_fornecedor
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS ORGAO
			                ON ORGAO.CD_PRIDEMEX = CFD.CD_PRIDEMEX
			                AND ORGAO.CD_EXERCICIO= CFD.cd_exercicio
			                AND ORGAO.CD_UNIDORCA = LEFT(CFD.CD_UNIDORCA,2) + '.00.00'
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEORCAMENTARIA
			                ON UNIDADEORCAMENTARIA.CD_PRIDEMEX = CFD.cd_pridemex
			                AND UNIDADEORCAMENTARIA.CD_EXERCICIO = CFD.cd_exercicio
			                AND UNIDADEORCAMENTARIA.CD_UNIDORCA = LEFT(CFD.CD_UNIDORCA,6) + '00'
		                LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEEXECUTORA
			                ON UNIDADEEXECUTORA.CD_PRIDEMEX = CFD.cd_pridemex
			                AND UNIDADEEXECUTORA.CD_EXERCICIO = CFD.cd_exercicio
			                AND UNIDADEEXECUTORA.CD_UNIDORCA = CFD.cd_unidorca
		                LEFT JOIN CONTPROJETOATIVIDADE
			                ON CONTPROJETOATIVIDADE.CD_PRIDEMEX = CFD.cd_pridemex
			                AND CONTPROJETOATIVIDADE.CD_EXERCICIO = CFD.cd_exercicio
			                AND CONTPROJETOATIVIDADE.CD_PROJATIV = CFD.cd_projativ
		                LEFT JOIN CONTMODALIDADEDESPESA
			                ON CE.ds_licitacao = CONTMODALIDADEDESPESA.cd_modalidade
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS
			                ON CONTFUNCOESPROGRAMATICAS.CD_FUNCAO = CFD.CD_FUNCAO

                WHERE	CE.CD_EXERCICIO = @exercicio
                        AND CEL.DT_LIQUIDA BETWEEN @dataInicial AND @dataFinal
                        AND CONTFORNECEDORES.CD_FORNECEDOR = CASE
                            WHEN @fornecedor > 0 THEN @fornecedor
                            ELSE CONTFORNECEDORES.CD_FORNECEDOR
                        END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END
                        AND CE.FL_TIPO = 1

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , CONTFORNECEDORES.DS_CGC
			                , CE.CD_FORNECEDOR
			                , CONTFORNECEDORES.DS_NOME
			                , CEL.DS_LIQUIDACAO
			                , COALESCE(CONTMODALIDADEDESPESA.ds_modalidade,'')
			                , CE.NR_LICITACAO
			                , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
			                , CE.CD_FICHADESP
			                , CEL.DT_LIQUIDA
			                , CEL.CD_LIQUIDACAO
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , REPLACE(CE.cd_categecon, '.', '')
			                , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')

                ORDER BY	CEL.DT_LIQUIDA
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Obtem uma nota de liquidação
        /// </summary>
        public static string ObterNotaLiquidacao()
        {
            // Detailed liquidation note. It uses the same liquidation join, sign rule, supplier
            // filter and entity filter as ListarDespesasLiquidadas, plus further optional filters.
            // Parameters are @exercicio, @datainicial, @datafinal, @fornecedor, @empenhotipo,
            // @entidade, @liquidacao, @empenho and @empenhob.
            return @"
                SELECT  CONTEMPENHOS.CD_EMPENHO                                                     AS CodigoEmpenho
                        , CONTEMPENHOS.CD_FICHADESP                                                 AS CodigoFicha
                        , CEL.DS_RESPONSAVEL                                                        AS Responsavel
                        , CONTEMPENHOS.DS_VALIDADE                                                  AS Validade
                        , CEL.CD_LIQUIDACAO                                                         AS CodigoLiquidacao
                        , CONTFORNECEDORES.DS_CGC                                                   AS CpfCnpj
                        , CONTEMPENHOS.CD_FORNECEDOR                                                AS CodigoFornecedor
                        , CONTFORNECEDORES.DS_NOME                                                  AS NomeFornecedor
                        , CEL.DT_LIQUIDA                                                            AS DataLiquidacao
                        , CEL.DT_VENCIMENTO                                                         AS DataVencimento
                        , CEL.DS_LIQUIDACAO                                                         AS DescricaoHistorico
                        , COALESCE(ORGAO.CD_UNIDORCA,'0')                                           AS CodigoOrgao
                        , COALESCE(ORGAO.DS_UNIDORCA,'')                                            AS DescricaoOrgao
                        , COALESCE(UNIDADEORCAMENTARIA.CD_UNIDORCA,'0')                             AS CodigoUnidadeOrcamentaria
                        , COALESCE(UNIDADEORCAMENTARIA.DS_UNIDORCA,'')                              AS DescricaoUnidadeOrcamentaria
                        , COALESCE(UNIDADEEXECUTORA.CD_UNIDORCA,'0')                                AS CodigoUnidadeExecutora
                        , COALESCE(UNIDADEEXECUTORA.DS_UNIDORCA,'')                                 AS DescricaoUnidadeExecutora
                        , COALESCE(CONTPROJETOATIVIDADE.CD_PROJATIV,0)                              AS CodigoProjAtivOper
                        , COALESCE(CONTPROJETOATIVIDADE.DS_PROJATIV,'')                             AS DescricaoProjAtivOper
                        , COALESCE(CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA,0)    AS CodigoCategoriaEconomicaDespesa
                        , COALESCE(CONTCATEGORIAECONOMICADESPESA.NM_CATEGORIAECONOMICADESPESA,'')   AS NomeCategoriaEconomicaDespesa
                        , COALESCE(CONTFICHADESPESA.CD_FUNCAO,'')                                   AS CodigoFuncao
                        , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')                           AS DescricaoFuncao
                        , COALESCE(CONTEMPENHOS.CD_DESTINACAORECURSO,'')                            AS CodigoDestinacaoRecurso
                        , COALESCE(CONTDESTINACAORECURSO.NM_DESTINACAORECURSO,'')                   AS DescricaoDestinacaoRecurso
                        , SUM(CASE
                            WHEN CEL.FL_TIPO = 'L' THEN CEL.VL_EMPENHO
                            ELSE CEL.VL_EMPENHO * -1
                        END)                                                                        AS ValorLiquidado

                FROM    CONTEMPENHOLIQUIDACAO CEL
                        INNER JOIN CONTEMPENHOS
                            ON CONTEMPENHOS.CD_PRIDEMEX = CEL.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO = CEL.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_EMPENHO = CEL.CD_EMPENHO
                            AND (CONTEMPENHOS.CD_EMPENHOB = CEL.CD_EMPENHOB
                                OR CONTEMPENHOS.DT_VENCIMENTO = CEL.DT_VENCIMENTO)
                        INNER JOIN CONTFICHADESPESA
                            ON CONTEMPENHOS.CD_PRIDEMEX                                           = CONTFICHADESPESA.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO                                       = CONTFICHADESPESA.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_FICHADESP                                       = CONTFICHADESPESA.CD_FICHADESP
                        INNER JOIN CONTFORNECEDORES ON
                                CONTEMPENHOS.CD_PRIDEMEX                                           = CONTFORNECEDORES.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO                                       = CONTFORNECEDORES.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_FORNECEDOR                                      = CONTFORNECEDORES.CD_FORNECEDOR
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS ORGAO ON
                                ORGAO.CD_PRIDEMEX                                                  = CONTFICHADESPESA.CD_PRIDEMEX
                            AND ORGAO.CD_EXERCICIO                                              = CONTFICHADESPESA.CD_EXERCICIO
                            AND ORGAO.CD_UNIDORCA                                               = LEFT(CONTFICHADESPESA.CD_UNIDORCA,2) + '.00.00'
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEORCAMENTARIA ON
                                UNIDADEORCAMENTARIA.CD_PRIDEMEX                                    = CONTFICHADESPESA.CD_PRIDEMEX
                            AND UNIDADEORCAMENTARIA.CD_EXERCICIO                                = CONTFICHADESPESA.CD_EXERCICIO
                            AND UNIDADEORCAMENTARIA.CD_UNIDORCA                                 = LEFT(CONTFICHADESPESA.CD_UNIDORCA,6) + '00'
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEEXECUTORA ON
                                UNIDADEEXECUTORA.CD_PRIDEMEX                                       = CONTFICHADESPESA.CD_PRIDEMEX
                            AND UNIDADEEXECUTORA.CD_EXERCICIO                                   = CONTFICHADESPESA.CD_EXERCICIO
                            AND UNIDADEEXECUTORA.CD_UNIDORCA                                    = CONTFICHADESPESA.CD_UNIDORCA
                        LEFT JOIN CONTPROJETOATIVIDADE ON
                                CONTPROJETOATIVIDADE.CD_PRIDEMEX                                   = CONTFICHADESPESA.CD_PRIDEMEX
                            AND CONTPROJETOATIVIDADE.CD_EXERCICIO                               = CONTFICHADESPESA.CD_EXERCICIO
                            AND CONTPROJETOATIVIDADE.CD_PROJATIV                                = CONTFICHADESPESA.CD_PROJATIV
                        LEFT JOIN CONTCATEGORIAECONOMICADESPESA ON
                                CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA      = CONTEMPENHOS.CD_CATEGORIAECONOMICADESPESA
                        LEFT JOIN CONTMODALIDADEDESPESA ON
                                CONTEMPENHOS.CD_MODALIDADEDESPESA                               = CONTMODALIDADEDESPESA.CD_MODALIDADEDESPESA
                        LEFT JOIN CONTFUNCOESPROGRAMATICAS ON
                                CONTFUNCOESPROGRAMATICAS.CD_FUNCAO                              = CONTFICHADESPESA.CD_FUNCAO
                        LEFT JOIN CONTDESTINACAORECURSO ON
                                CONTEMPENHOS.CD_DESTINACAORECURSO                               = CONTDESTINACAORECURSO.CD_DESTINACAORECURSO

                WHERE   CONTEMPENHOS.CD_EXERCICIO = @exercicio
                        AND CEL.DT_LIQUIDA BETWEEN @datainicial AND @datafinal
                        AND CONTFORNECEDORES.CD_FORNECEDOR                                      = CASE
                                                                                                    WHEN @fornecedor > 0 THEN @fornecedor
                                                                                                    ELSE CONTFORNECEDORES.CD_FORNECEDOR
                                                                                                END
                        -- @EmpenhoTipo: 0 => Todos; 1 => Orçamentário; 2 => Extraorçamentário
                        AND ((CASE WHEN CONTFICHADESPESA.CD_FICHADESP > 5000 THEN 2 ELSE 1 END      = @empenhotipo)
                        OR @empenhotipo = 0)
                        AND CONTFICHADESPESA.CD_ENTIDADE                                        BETWEEN @entidade AND CASE
                                                                                                                WHEN @entidade = 0 THEN 9999
                                                                                                                ELSE @entidade
                                                                                                            END
                        AND CEL.CD_LIQUIDACAO                                     = CASE
                                                                                                    WHEN COALESCE(@liquidacao,0) > 0
                                                                                                        THEN @liquidacao
                                                                                                    ELSE CEL.CD_LIQUIDACAO
                                                                                                END
                        AND CONTEMPENHOS.CD_EMPENHO                                                 = CASE
                                                                                                    WHEN COALESCE(@empenho,0) > 0
                                                                                                        THEN @empenho
                                                                                                    ELSE CONTEMPENHOS.CD_EMPENHO
                                                                                                END
                        AND CONTEMPENHOS.CD_EMPENHOB                                                = CASE
                                                                                                    WHEN COALESCE(@empenhob,-1) > -1
                                                                                                        THEN @empenhob
                                                                                                    ELSE CONTEMPENHOS.CD_EMPENHOB
                                                                                                END
                        AND CONTEMPENHOS.FL_TIPO                                                    = 1

                GROUP BY    CONTEMPENHOS.CD_EMPENHO
                            , CONTEMPENHOS.CD_EMPENHOB
                            , CONTEMPENHOS.DS_PROCESSO
                            , CONTEMPENHOS.CD_FICHADESP
                            , CEL.DS_RESPONSAVEL
                            , CONTEMPENHOS.DS_VALIDADE
                            , CEL.CD_LIQUIDACAO
                            , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')
                            , CONTEMPENHOS.NR_LICITACAO
                            , CONTFORNECEDORES.DS_CGC
                            , CONTEMPENHOS.CD_FORNECEDOR
                            , CONTFORNECEDORES.DS_NOME
                            , CEL.DT_LIQUIDA
                            , CEL.DT_VENCIMENTO
                            , CEL.DS_LIQUIDACAO
                            , CONTFICHADESPESA.CD_UNIDORCA
                            , COALESCE(ORGAO.CD_UNIDORCA,'0')
                            , COALESCE(ORGAO.DS_UNIDORCA,'')
                            , COALESCE(UNIDADEORCAMENTARIA.CD_UNIDORCA,'0')
                            , COALESCE(UNIDADEORCAMENTARIA.DS_UNIDORCA,'')
                            , COALESCE(UNIDADEEXECUTORA.CD_UNIDORCA,'0')
                            , COALESCE(UNIDADEEXECUTORA.DS_UNIDORCA,'')
                            , COALESCE(CONTPROJETOATIVIDADE.CD_PROJATIV,0)
                            , COALESCE(CONTPROJETOATIVIDADE.DS_PROJATIV,'')
                            , COALESCE(CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA,0)
                            , COALESCE(CONTCATEGORIAECONOMICADESPESA.NM_CATEGORIAECONOMICADESPESA,'')
                            , COALESCE(CONTFICHADESPESA.CD_FUNCAO,'')
                            , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
                            , COALESCE(CONTEMPENHOS.CD_DESTINACAORECURSO,'')
                            , COALESCE(CONTDESTINACAORECURSO.NM_DESTINACAORECURSO,'')

                ORDER BY    CEL.DT_LIQUIDA
                            , CONTEMPENHOS.CD_EMPENHO";
        }

        public static string ListarDespesasPagas()
        {
            // MOVIMENTO sums the movements inside the inclusive date range that carry a positive
            // commitment number. Rows with a null or zero CD_EMPENHO fail the COALESCE test.
            // Because FL_DEPRET is a grouping key, each row holds either only 'R' movements, added
            // as positive, or only other movements, negated. Example: 'R' movements of 300 and 200
            // on one day give VL_PAGO 500. A 'D' movement of 100 that day forms a separate row
            // with -100.
            return @"
                SELECT	CE.CD_EMPENHO							AS CodigoEmpenho
		                , CE.CD_EMPENHOB                        AS CodigoEmpenhoB
		                , EO.CD_EMPENHO							AS CodigoEmpenhoOrigem
		                , EO.CD_EMPENHOB						AS CodigoEmpenhoBOrigem
		                , COALESCE(CMD.NM_MODALIDADEDESPESA,'')	AS TipoModalidade
		                , CONTFORNECEDORES.DS_CGC				AS CPFCNPJ
		                , CE.CD_FORNECEDOR                      AS CodigoFornecedor
		                , CONTFORNECEDORES.DS_NOME				AS NomeCredorFornecedor
		                , MOVIMENTO.DT_MOVTO					AS Data
		                , ITEMEMPENHO.DS_HISTORICO              AS DescricaoHistorico
		                , MOVIMENTO.VL_PAGO                     AS ValorPago
		                , COALESCE(CFD.CD_FUNCAO,'')            AS CodigoFuncao
		                , COALESCE(CFP.DS_FUNCAO,'')			AS Funcao
                        , CE.NR_LICITACAO                       AS Licitacao
                        , CE.CD_FICHADESP					    AS CodigoFicha
		                , CFD.cd_projativ                       AS CodigoAcao
                        , CE.cd_Orgao                           AS CodigoOrgao
                        , CFD.cd_programa                       AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)               AS CodigoSubFuncao
                        , CE.cd_CategoriaEconomicaDespesa       AS CodigoCategoria
                        , CE.cd_DestinacaoRecurso               AS CodigoDestinacaoRecurso

                FROM	CONTEMPENHOS CE
                        INNER JOIN CONTFORNECEDORES
                            ON CE.CD_PRIDEMEX = CONTFORNECEDORES.CD_PRIDEMEX
                            AND CE.CD_EXERCICIO = CONTFORNECEDORES.CD_EXERCICIO
                            AND CE.CD_FORNECEDOR = CONTFORNECEDORES.CD_FORNECEDOR
		                INNER JOIN CONTFICHADESPESA CFD
                            ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
                            AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
                            AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                INNER JOIN (
                            SELECT	CONT_MOVIMENTACAO.CD_PRIDEMEX
					                , CONT_MOVIMENTACAO.CD_EXERCICIO
					                , CONT_MOVIMENTACAO.CD_EMPENHO
					                , CONT_MOVIMENTACAO.CD_EMPENHOB
					                , CONT_MOVIMENTACAO.DT_MOVTO
					                , CONT_MOVIMENTACAO.FL_DEPRET
					                , SUM(CASE
						                WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'R' THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
						                ELSE CONT_MOVIMENTACAO.VL_MOVIMENTO * -1
					                END) AS VL_PAGO
                            FROM	CONT_MOVIMENTACAO
                            WHERE	CONT_MOVIMENTACAO.DT_MOVTO BETWEEN @dataInicial AND @dataFinal
					                AND COALESCE(CONT_MOVIMENTACAO.CD_EMPENHO,0) > 0
                            GROUP BY	CONT_MOVIMENTACAO.CD_PRIDEMEX
						                , CONT_MOVIMENTACAO.CD_EXERCICIO
						                , CONT_MOVIMENTACAO.CD_EMPENHO
						                , CONT_MOVIMENTACAO.CD_EMPENHOB
						                , CONT_MOVIMENTACAO.DT_MOVTO
						                , CONT_MOVIMENTACAO.FL_DEPRET
                        ) AS MOVIMENTO
			                ON CE.CD_PRIDEMEX                 = MOVIMENTO.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO             = MOVIMENTO.CD_EXERCICIO
			                AND CE.CD_EMPENHO               = MOVIMENTO.CD_EMPENHO
			                AND CE.CD_EMPENHOB              = MOVIMENTO.CD_EMPENHOB
		                LEFT JOIN (
			                SELECT	CD_EMPENHO
					                , CD_EMPENHOB
					                , CASE WHEN FL_TIPO = 3 THEN CD_EMPENHO_BASE  ELSE CD_EMPENHO  END AS CD_EMPENHOMOVIMENTO
					                , CASE WHEN FL_TIPO = 3 THEN CD_EMPENHOB_BASE ELSE CD_EMPENHOB END AS CD_EMPENHOBMOVIMENTO
					                , FL_TIPO
                            FROM	CONTEMPENHOS
		                ) AS EO
			                ON EO.CD_EMPENHOMOVIMENTO   = MOVIMENTO.CD_EMPENHO
			                AND EO.CD_EMPENHOBMOVIMENTO  = MOVIMENTO.CD_EMPENHOB
			                AND EO.FL_TIPO = CASE WHEN MOVIMENTO.FL_DEPRET = 'R' THEN 2 ELSE 3 END
		                LEFT JOIN CONTMODALIDADEDESPESA CMD
			                ON CE.CD_MODALIDADEDESPESA     = CMD.CD_MODALIDADEDESPESA
		                LEFT JOIN (
                            SELECT	CD_PRIDEMEX
					                , CD_EXERCICIO
					                , CD_EMPENHO
					                , CD_EMPENHOB
					                , MIN(CAST(DS_DESCRICAO AS varchar(1000))) AS DS_HISTORICO
                            FROM	CONTITENSEMPENHO
                            WHERE	CAST(DS_DESCRICAO AS VARCHAR(1000)) <> ''
                            GROUP BY	CD_PRIDEMEX
						                , CD_EXERCICIO
						                , CD_EMPENHO
						                , CD_EMPENHOB
		                ) AS ITEMEMPENHO
			                ON ITEMEMPENHO.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND ITEMEMPENHO.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND ITEMEMPENHO.CD_EMPENHO = CE.CD_EMPENHO
			                AND ITEMEMPENHO.CD_EMPENHOB = CE.CD_EMPENHOB
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS CFP
			                ON CFP.CD_FUNCAO  = CFD.CD_FUNCAO

                WHERE	CE.CD_EXERCICIO = @exercicio
                		AND CONTFORNECEDORES.CD_FORNECEDOR = CASE
                			WHEN @Fornecedor > 0 THEN @fornecedor
                			ELSE CONTFORNECEDORES.cd_fornecedor
                		END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , EO.CD_EMPENHO
			                , EO.CD_EMPENHOB
			                , COALESCE(CMD.NM_MODALIDADEDESPESA,'')
			                , CE.NR_LICITACAO
			                , CONTFORNECEDORES.DS_CGC
			                , CE.CD_FORNECEDOR
			                , CONTFORNECEDORES.DS_NOME
			                , MOVIMENTO.DT_MOVTO
			                , ITEMEMPENHO.DS_HISTORICO
			                , MOVIMENTO.VL_PAGO
			                , COALESCE(CFD.CD_FUNCAO,'')
			                , COALESCE(CFP.DS_FUNCAO,'')
                            , CE.CD_FICHADESP
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , CE.cd_CategoriaEconomicaDespesa
			                , CE.cd_DestinacaoRecurso

                ORDER BY	MOVIMENTO.DT_MOVTO
			                , CE.CD_EMPENHO";
        }

        public static string ListarDespesasPagasAntigo()
        {
            // The caller must bind @codigoFornecedor here instead of @fornecedor, together with
            // @exercicio, @dataInicial, @dataFinal and @entidade. A supplier value of 0 or less,
            // or null, lets every supplier through.
            return @"
                SELECT	CE.CD_EMPENHO											AS CodigoEmpenho
		                , CE.CD_EMPENHOB										AS CodigoEmpenhoB
		                , EO.CD_EMPENHO											AS CodigoEmpenhoOrigem
		                , EO.CD_EMPENHOB										AS CodigoEmpenhoBOrigem
		                , COALESCE(CMD.ds_modalidade,'')								AS TipoModalidade
		                , CONTFORNECEDORES.DS_CGC								AS CPFCNPJ
		                , CE.CD_FORNECEDOR										AS CodigoFornecedor
		                , CONTFORNECEDORES.DS_NOME								AS NomeCredorFornecedor
		                , MOVIMENTO.DT_MOVTO									AS Data
		                , ITEMEMPENHO.DS_HISTORICO								AS DescricaoHistorico
		                , MOVIMENTO.VL_PAGO										AS ValorPago
		                , COALESCE(CFD.CD_FUNCAO,'')							AS CodigoFuncao
		                , COALESCE(CFP.DS_FUNCAO,'')							AS Funcao
                        , CE.NR_LICITACAO										AS Licitacao
                        , CE.CD_FICHADESP										AS CodigoFicha
		                , CFD.cd_projativ										AS CodigoAcao
                        , CE.cd_Orgao											AS CodigoOrgao
                        , CFD.cd_programa										AS CodigoPrograma
                        , RIGHT(CFD.cd_funcao, 3)								AS CodigoSubFuncao
                        , REPLACE(CE.cd_categecon, '.', '')				AS CodigoCategoria
                        , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')	AS CodigoDestinacaoRecurso

                FROM	CONTEMPENHOS CE
                        INNER JOIN CONTFORNECEDORES
                            ON CE.CD_PRIDEMEX = CONTFORNECEDORES.CD_PRIDEMEX
                            AND CE.CD_EXERCICIO = CONTFORNECEDORES.CD_EXERCICIO
                            AND CE.CD_FORNECEDOR = CONTFORNECEDORES.CD_FORNECEDOR
		                INNER JOIN CONTFICHADESPESA CFD
                            ON CE.CD_PRIDEMEX = CFD.CD_PRIDEMEX
                            AND CE.CD_EXERCICIO = CFD.CD_EXERCICIO
                            AND CE.CD_FICHADESP = CFD.CD_FICHADESP
		                INNER JOIN (
                            SELECT	CONT_MOVIMENTACAO.CD_PRIDEMEX
					                , CONT_MOVIMENTACAO.CD_EXERCICIO
					                , CONT_MOVIMENTACAO.CD_EMPENHO
					                , CONT_MOVIMENTACAO.CD_EMPENHOB
					                , CONT_MOVIMENTACAO.DT_MOVTO
					                , CONT_MOVIMENTACAO.FL_DEPRET
					                , SUM(CASE
						                WHEN CONT_MOVIMENTACAO.FL_DEPRET = 'R' THEN CONT_MOVIMENTACAO.VL_MOVIMENTO
						                ELSE CONT_MOVIMENTACAO.VL_MOVIMENTO * -1
					                END) AS VL_PAGO
                            FROM	CONT_MOVIMENTACAO
                            WHERE	CONT_MOVIMENTACAO.DT_MOVTO BETWEEN @dataInicial AND @dataFinal
					                AND COALESCE(CONT_MOVIMENTACAO.CD_EMPENHO,0) > 0
                            GROUP BY	CONT_MOVIMENTACAO.CD_PRIDEMEX
						                , CONT_MOVIMENTACAO.CD_EXERCICIO
						                , CONT_MOVIMENTACAO.CD_EMPENHO
						                , CONT_MOVIMENTACAO.CD_EMPENHOB
						                , CONT_MOVIMENTACAO.DT_MOVTO
						                , CONT_MOVIMENTACAO.FL_DEPRET
                        ) AS MOVIMENTO
			                ON CE.CD_PRIDEMEX                 = MOVIMENTO.CD_PRIDEMEX
			                AND CE.CD_EXERCICIO             = MOVIMENTO.CD_EXERCICIO
			                AND CE.CD_EMPENHO               = MOVIMENTO.CD_EMPENHO
			                AND CE.CD_EMPENHOB              = MOVIMENTO.CD_EMPENHOB
		                LEFT JOIN (
			                SELECT	CD_EMPENHO
					                , CD_EMPENHOB
					                , CASE WHEN FL_TIPO = 3 THEN CD_EMPENHO_BASE  ELSE CD_EMPENHO  END AS CD_EMPENHOMOVIMENTO
					                , CASE WHEN FL_TIPO = 3 THEN CD_EMPENHOB_BASE ELSE CD_EMPENHOB END AS CD_EMPENHOBMOVIMENTO
					                , FL_TIPO
                            FROM	CONTEMPENHOS
		                ) AS EO
			                ON EO.CD_EMPENHOMOVIMENTO   = MOVIMENTO.CD_EMPENHO
			                AND EO.CD_EMPENHOBMOVIMENTO  = MOVIMENTO.CD_EMPENHOB
			                AND EO.FL_TIPO = CASE WHEN MOVIMENTO.FL_DEPRET = 'R' THEN 2 ELSE 3 END
		                LEFT JOIN CONTMODALIDADEDESPESA CMD
			                ON CE.ds_licitacao = CMD.CD_MODALIDADE
		                LEFT JOIN (
                            SELECT	CD_PRIDEMEX
					                , CD_EXERCICIO
					                , CD_EMPENHO
					                , CD_EMPENHOB
					                , MIN(CAST(DS_DESCRICAO AS varchar(1000))) AS DS_HISTORICO
                            FROM	CONTITENSEMPENHO
                            WHERE	CAST(DS_DESCRICAO AS VARCHAR(1000)) <> ''
                            GROUP BY	CD_PRIDEMEX
						                , CD_EXERCICIO
						                , CD_EMPENHO
						                , CD_EMPENHOB
		                ) AS ITEMEMPENHO
			                ON ITEMEMPENHO.CD_PRIDEMEX = CE.CD_PRIDEMEX
			                AND ITEMEMPENHO.CD_EXERCICIO = CE.CD_EXERCICIO
			                AND ITEMEMPENHO.CD_EMPENHO = CE.CD_EMPENHO
			                AND ITEMEMPENHO.CD_EMPENHOB = CE.CD_EMPENHOB
		                LEFT JOIN CONTFUNCOESPROGRAMATICAS CFP
			                ON CFP.CD_FUNCAO  = CFD.CD_FUNCAO

                WHERE	CE.CD_EXERCICIO = @exercicio
                        AND CONTFORNECEDORES.CD_FORNECEDOR = CASE
                            WHEN @codigoFornecedor > 0 THEN @codigoFornecedor
                            ELSE CONTFORNECEDORES.cd_fornecedor
                        END
                        AND CFD.CD_ENTIDADE BETWEEN @entidade AND CASE
			                WHEN @entidade = 0 THEN 9999
			                ELSE @entidade
		                END

                GROUP BY	CE.CD_EMPENHO
			                , CE.CD_EMPENHOB
			                , EO.CD_EMPENHO
			                , EO.CD_EMPENHOB
			                , COALESCE(CMD.ds_modalidade,'')
			                , CE.NR_LICITACAO
			                , CONTFORNECEDORES.DS_CGC
			                , CE.CD_FORNECEDOR
			                , CONTFORNECEDORES.DS_NOME
			                , MOVIMENTO.DT_MOVTO
			                , ITEMEMPENHO.DS_HISTORICO
			                , MOVIMENTO.VL_PAGO
			                , COALESCE(CFD.CD_FUNCAO,'')
			                , COALESCE(CFP.DS_FUNCAO,'')
                            , CE.CD_FICHADESP
			                , CFD.cd_projativ
			                , CE.cd_Orgao
			                , CFD.cd_programa
			                , RIGHT(CFD.cd_funcao, 3)
			                , REPLACE(CE.cd_categecon, '.', '')
			                , REPLACE(CE.cd_audesp_fonte + CE.cd_audesp_aplicacao, '.', '')

                ORDER BY	MOVIMENTO.DT_MOVTO
			                , CE.CD_EMPENHO";
        }

        /// <summary>
        /// Obtem uma nota de pagamento
        /// </summary>
        public static string ObterNotaPagamento()
        {
            // Returns text identical to ObterNotaLiquidacao. It reads liquidation rows from
            // CONTEMPENHOLIQUIDACAO, filters by liquidation date, reports ValorLiquidado with 'L'
            // rows positive and other rows negative, and takes the same nine parameters. The two
            // are separate literals, so an edit to one is not carried into the other.
            return @"
                SELECT  CONTEMPENHOS.CD_EMPENHO                                                     AS CodigoEmpenho
                        , CONTEMPENHOS.CD_FICHADESP                                                 AS CodigoFicha
                        , CEL.DS_RESPONSAVEL                                                        AS Responsavel
                        , CONTEMPENHOS.DS_VALIDADE                                                  AS Validade
                        , CEL.CD_LIQUIDACAO                                                         AS CodigoLiquidacao
                        , CONTFORNECEDORES.DS_CGC                                                   AS CpfCnpj
                        , CONTEMPENHOS.CD_FORNECEDOR                                                AS CodigoFornecedor
                        , CONTFORNECEDORES.DS_NOME                                                  AS NomeFornecedor
                        , CEL.DT_LIQUIDA                                                            AS DataLiquidacao
                        , CEL.DT_VENCIMENTO                                                         AS DataVencimento
                        , CEL.DS_LIQUIDACAO                                                         AS DescricaoHistorico
                        , COALESCE(ORGAO.CD_UNIDORCA,'0')                                           AS CodigoOrgao
                        , COALESCE(ORGAO.DS_UNIDORCA,'')                                            AS DescricaoOrgao
                        , COALESCE(UNIDADEORCAMENTARIA.CD_UNIDORCA,'0')                             AS CodigoUnidadeOrcamentaria
                        , COALESCE(UNIDADEORCAMENTARIA.DS_UNIDORCA,'')                              AS DescricaoUnidadeOrcamentaria
                        , COALESCE(UNIDADEEXECUTORA.CD_UNIDORCA,'0')                                AS CodigoUnidadeExecutora
                        , COALESCE(UNIDADEEXECUTORA.DS_UNIDORCA,'')                                 AS DescricaoUnidadeExecutora
                        , COALESCE(CONTPROJETOATIVIDADE.CD_PROJATIV,0)                              AS CodigoProjAtivOper
                        , COALESCE(CONTPROJETOATIVIDADE.DS_PROJATIV,'')                             AS DescricaoProjAtivOper
                        , COALESCE(CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA,0)    AS CodigoCategoriaEconomicaDespesa
                        , COALESCE(CONTCATEGORIAECONOMICADESPESA.NM_CATEGORIAECONOMICADESPESA,'')   AS NomeCategoriaEconomicaDespesa
                        , COALESCE(CONTFICHADESPESA.CD_FUNCAO,'')                                   AS CodigoFuncao
                        , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')                           AS DescricaoFuncao
                        , COALESCE(CONTEMPENHOS.CD_DESTINACAORECURSO,'')                            AS CodigoDestinacaoRecurso
                        , COALESCE(CONTDESTINACAORECURSO.NM_DESTINACAORECURSO,'')                   AS DescricaoDestinacaoRecurso
                        , SUM(CASE
                            WHEN CEL.FL_TIPO = 'L' THEN CEL.VL_EMPENHO
                            ELSE CEL.VL_EMPENHO * -1
                        END)                                                                        AS ValorLiquidado

                FROM    CONTEMPENHOLIQUIDACAO CEL
                        INNER JOIN CONTEMPENHOS
                            ON CONTEMPENHOS.CD_PRIDEMEX = CEL.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO = CEL.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_EMPENHO = CEL.CD_EMPENHO
                            AND (CONTEMPENHOS.CD_EMPENHOB = CEL.CD_EMPENHOB
                                OR CONTEMPENHOS.DT_VENCIMENTO = CEL.DT_VENCIMENTO)
                        INNER JOIN CONTFICHADESPESA
                            ON CONTEMPENHOS.CD_PRIDEMEX                                           = CONTFICHADESPESA.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO                                       = CONTFICHADESPESA.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_FICHADESP                                       = CONTFICHADESPESA.CD_FICHADESP
                        INNER JOIN CONTFORNECEDORES ON
                                CONTEMPENHOS.CD_PRIDEMEX                                           = CONTFORNECEDORES.CD_PRIDEMEX
                            AND CONTEMPENHOS.CD_EXERCICIO                                       = CONTFORNECEDORES.CD_EXERCICIO
                            AND CONTEMPENHOS.CD_FORNECEDOR                                      = CONTFORNECEDORES.CD_FORNECEDOR
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS ORGAO ON
                                ORGAO.CD_PRIDEMEX                                                  = CONTFICHADESPESA.CD_PRIDEMEX
                            AND ORGAO.CD_EXERCICIO                                              = CONTFICHADESPESA.CD_EXERCICIO
                            AND ORGAO.CD_UNIDORCA                                               = LEFT(CONTFICHADESPESA.CD_UNIDORCA,2) + '.00.00'
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEORCAMENTARIA ON
                                UNIDADEORCAMENTARIA.CD_PRIDEMEX                                    = CONTFICHADESPESA.CD_PRIDEMEX
                            AND UNIDADEORCAMENTARIA.CD_EXERCICIO                                = CONTFICHADESPESA.CD_EXERCICIO
                            AND UNIDADEORCAMENTARIA.CD_UNIDORCA                                 = LEFT(CONTFICHADESPESA.CD_UNIDORCA,6) + '00'
                        LEFT JOIN CONTUNIDADEORCAMENTARIA AS UNIDADEEXECUTORA ON
                                UNIDADEEXECUTORA.CD_PRIDEMEX                                       = CONTFICHADESPESA.CD_PRIDEMEX
                            AND UNIDADEEXECUTORA.CD_EXERCICIO                                   = CONTFICHADESPESA.CD_EXERCICIO
                            AND UNIDADEEXECUTORA.CD_UNIDORCA                                    = CONTFICHADESPESA.CD_UNIDORCA
                        LEFT JOIN CONTPROJETOATIVIDADE ON
                                CONTPROJETOATIVIDADE.CD_PRIDEMEX                                   = CONTFICHADESPESA.CD_PRIDEMEX
                            AND CONTPROJETOATIVIDADE.CD_EXERCICIO                               = CONTFICHADESPESA.CD_EXERCICIO
                            AND CONTPROJETOATIVIDADE.CD_PROJATIV                                = CONTFICHADESPESA.CD_PROJATIV
                        LEFT JOIN CONTCATEGORIAECONOMICADESPESA ON
                                CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA      = CONTEMPENHOS.CD_CATEGORIAECONOMICADESPESA
                        LEFT JOIN CONTMODALIDADEDESPESA ON
                                CONTEMPENHOS.CD_MODALIDADEDESPESA                               = CONTMODALIDADEDESPESA.CD_MODALIDADEDESPESA
                        LEFT JOIN CONTFUNCOESPROGRAMATICAS ON
                                CONTFUNCOESPROGRAMATICAS.CD_FUNCAO                              = CONTFICHADESPESA.CD_FUNCAO
                        LEFT JOIN CONTDESTINACAORECURSO ON
                                CONTEMPENHOS.CD_DESTINACAORECURSO                               = CONTDESTINACAORECURSO.CD_DESTINACAORECURSO

                WHERE   CONTEMPENHOS.CD_EXERCICIO = @exercicio
                        AND CEL.DT_LIQUIDA BETWEEN @datainicial AND @datafinal
                        AND CONTFORNECEDORES.CD_FORNECEDOR                                      = CASE
                                                                                                    WHEN @fornecedor > 0 THEN @fornecedor
                                                                                                    ELSE CONTFORNECEDORES.CD_FORNECEDOR
                                                                                                END
                        -- @EmpenhoTipo: 0 => Todos; 1 => Orçamentário; 2 => Extraorçamentário
                        AND ((CASE WHEN CONTFICHADESPESA.CD_FICHADESP > 5000 THEN 2 ELSE 1 END      = @empenhotipo)
                        OR @empenhotipo = 0)
                        AND CONTFICHADESPESA.CD_ENTIDADE                                        BETWEEN @entidade AND CASE
                                                                                                                WHEN @entidade = 0 THEN 9999
                                                                                                                ELSE @entidade
                                                                                                            END
                        AND CEL.CD_LIQUIDACAO                                     = CASE
                                                                                                    WHEN COALESCE(@liquidacao,0) > 0
                                                                                                        THEN @liquidacao
                                                                                                    ELSE CEL.CD_LIQUIDACAO
                                                                                                END
                        AND CONTEMPENHOS.CD_EMPENHO                                                 = CASE
                                                                                                    WHEN COALESCE(@empenho,0) > 0
                                                                                                        THEN @empenho
                                                                                                    ELSE CONTEMPENHOS.CD_EMPENHO
                                                                                                END
                        AND CONTEMPENHOS.CD_EMPENHOB                                                = CASE
                                                                                                    WHEN COALESCE(@empenhob,-1) > -1
                                                                                                        THEN @empenhob
                                                                                                    ELSE CONTEMPENHOS.CD_EMPENHOB
                                                                                                END
                        AND CONTEMPENHOS.FL_TIPO                                                    = 1

                GROUP BY    CONTEMPENHOS.CD_EMPENHO
                            , CONTEMPENHOS.CD_EMPENHOB
                            , CONTEMPENHOS.DS_PROCESSO
                            , CONTEMPENHOS.CD_FICHADESP
                            , CEL.DS_RESPONSAVEL
                            , CONTEMPENHOS.DS_VALIDADE
                            , CEL.CD_LIQUIDACAO
                            , COALESCE(CONTMODALIDADEDESPESA.NM_MODALIDADEDESPESA,'')
                            , CONTEMPENHOS.NR_LICITACAO
                            , CONTFORNECEDORES.DS_CGC
                            , CONTEMPENHOS.CD_FORNECEDOR
                            , CONTFORNECEDORES.DS_NOME
                            , CEL.DT_LIQUIDA
                            , CEL.DT_VENCIMENTO
                            , CEL.DS_LIQUIDACAO
                            , CONTFICHADESPESA.CD_UNIDORCA
                            , COALESCE(ORGAO.CD_UNIDORCA,'0')
                            , COALESCE(ORGAO.DS_UNIDORCA,'')
                            , COALESCE(UNIDADEORCAMENTARIA.CD_UNIDORCA,'0')
                            , COALESCE(UNIDADEORCAMENTARIA.DS_UNIDORCA,'')
                            , COALESCE(UNIDADEEXECUTORA.CD_UNIDORCA,'0')
                            , COALESCE(UNIDADEEXECUTORA.DS_UNIDORCA,'')
                            , COALESCE(CONTPROJETOATIVIDADE.CD_PROJATIV,0)
                            , COALESCE(CONTPROJETOATIVIDADE.DS_PROJATIV,'')
                            , COALESCE(CONTCATEGORIAECONOMICADESPESA.CD_CATEGORIAECONOMICADESPESA,0)
                            , COALESCE(CONTCATEGORIAECONOMICADESPESA.NM_CATEGORIAECONOMICADESPESA,'')
                            , COALESCE(CONTFICHADESPESA.CD_FUNCAO,'')
                            , COALESCE(CONTFUNCOESPROGRAMATICAS.DS_FUNCAO,'')
                            , COALESCE(CONTEMPENHOS.CD_DESTINACAORECURSO,'')
                            , COALESCE(CONTDESTINACAORECURSO.NM_DESTINACAORECURSO,'')

                ORDER BY    CEL.DT_LIQUIDA
                            , CONTEMPENHOS.CD_EMPENHO";
        }

        #endregion
    }
}
