-- Stand-in for SQL Server (TDS server handing statements to PostgreSQL): the two ERP stored procedures
-- the portal calls by name (CommandType.StoredProcedure), written as PostgreSQL functions over the ERP
-- tables of sql/erp-tables.sql. The stand-in turns an RPC call of spXxx(@A = ..) into
-- SELECT * FROM spxxx(a => ..), so parameter names match the callers' (012 DespesaRepository,
-- EmpenhoRepository) and the result columns keep the names the callers read (008 DespesaHelper).
-- Columns the ERP tables have no source for (bank, address, delivery terms, quotas, ledger accounts)
-- come back empty or 0 (036 resultadoDespesa casts the row values it reads, so they are never NULL).

-- Commitment (empenho) data for the commitment note and the payment order: one row per commitment
-- of the entity in the fiscal year whose issue date is within the period, filtered by type
-- (0 = all), number and sub-number (0 = any).
DROP FUNCTION IF EXISTS spdespesasempenhadasgeral(integer, integer, timestamp, timestamp, integer, integer, integer);
CREATE FUNCTION spdespesasempenhadasgeral(
    entidade integer, exercicio integer, datainicial timestamp, datafinal timestamp,
    empenhotipo integer DEFAULT 0, empenho integer DEFAULT 0, empenhob integer DEFAULT 0)
RETURNS TABLE (
    "CD_EMPENHO" numeric, "CD_EMPENHOB" integer, "CD_EMPENHOORIGEM" integer, "CD_EMPENHOBORIGEM" integer,
    "NR_CPFCNPJ" text, "NM_FORNECEDOR" text, "DS_HISTORICO" text, "TP_MODALIDADE" text, "NR_LICITACAO" text,
    "VL_EMPENHADO" numeric(18,2), "VL_LIQUIDADO" numeric(18,2), "VL_PAGO" numeric(18,2),
    "CD_FORNECEDOR" integer, "DT_EMPENHO" timestamp, "FL_TIPO" integer, "CD_PEDIDO" integer,
    "CD_ORGAO" text, "NM_ORGAO" text, "CD_UNIDADEORCAMENTARIA" text, "NM_UNIDADEORCAMENTARIA" text,
    "CD_UNIDADEEXECUTORA" text, "NM_UNIDADEEXECUTORA" text, "NM_FUNCAO" text, "NM_SUBFUNCAO" text, "NM_PROGRAMA" text,
    "CD_ACAO" text, "NM_ACAO" text, "CD_CATEGORIA" numeric, "NM_CATEGORIA" text, "CD_FICHA" integer, "DS_PROCESSO" text,
    "DS_BANCO" text, "DS_AGENCIA" text, "DS_DIG_AGENCIA" text, "DS_CONTA" text, "DS_DIG_CONTA" text,
    "DS_ENDERECO" text, "DS_BAIRRO" text, "DS_CIDADE" text, "DS_UF" text, "DS_CEP" text,
    "DS_LOCAL_ENTREGA" text, "DS_CONDICAO_PAGTO" text, "DS_PRAZO_ENTREGA" text, "DS_VALIDADE" text,
    "CD_DESTINACAORECURSO" integer, "NM_DESTINACAORECURSO" text,
    "CD_ATIVONAOFINANCEIRO" integer, "DS_ATIVONAOFINANCEIROREDUZIDO" text, "CD_PASSIVONAOFINANCEIRO" integer, "DS_PASSIVONAOFINANCEIROREDUZIDO" text,
    "VL_DOTACAOATUAL" numeric(18,2), "VL_SALDO" numeric(18,2),
    "VL_COTA1" numeric(18,2), "VL_COTA2" numeric(18,2), "VL_COTA3" numeric(18,2), "VL_COTA4" numeric(18,2),
    "VL_COTA5" numeric(18,2), "VL_COTA6" numeric(18,2), "VL_COTA7" numeric(18,2), "VL_COTA8" numeric(18,2),
    "VL_COTA9" numeric(18,2), "VL_COTA10" numeric(18,2), "VL_COTA11" numeric(18,2), "VL_COTA12" numeric(18,2),
    "NM_EMPENHOTIPO" text, "VL_EMPENHOGLOBAL" numeric(18,2), "DT_VENCIMENTO" timestamp,
    "DS_MASCARACATEGORIAECONOMICADESPESA" text, "DS_MASCARADESTINACAORECURSO" text,
    "CD_FUNCAO" smallint, "CD_SUBFUNCAO" smallint, "CD_PROGRAMA" text, "CD_ATUACAO" integer,
    "CD_FONTERECURSO" text, "NM_FONTERECURSO" text, "VL_EMPENHADOANTERIOR" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT
    CAST(e.cd_empenho AS numeric), e.cd_empenhob, e.cd_empenho_base, e.cd_empenhob_base,
    COALESCE(CAST(f.ds_cgc AS text), ''), COALESCE(CAST(f.ds_nome AS text), ''), '', COALESCE(CAST(m.ds_modalidade AS text), ''), COALESCE(CAST(e.nr_licitacao AS text), ''),
    CAST(e.vl_empenho AS numeric(18,2)),
    CAST(COALESCE((SELECT sum(CASE WHEN l.fl_tipo = 'L' THEN l.vl_empenho ELSE -l.vl_empenho END) FROM contempenholiquidacao l
                    WHERE l.cd_empenho = e.cd_empenho AND l.cd_empenhob = e.cd_empenhob AND l.cd_exercicio = e.cd_exercicio), 0) AS numeric(18,2)),
    CAST(COALESCE((SELECT sum(mv.vl_movimento) FROM cont_movimentacao mv
                    WHERE mv.fl_tipo = 'E' AND mv.cd_empenho = e.cd_empenho AND mv.cd_empenhob = e.cd_empenhob AND mv.cd_exercicio = e.cd_exercicio), 0) AS numeric(18,2)),
    e.cd_fornecedor, e.dt_emissao, e.fl_tipo, 0,
    COALESCE(CAST(e.cd_orgao AS text), ''), COALESCE(CAST(u.nm_orgao AS text), ''), COALESCE(CAST(fd.cd_unidorca AS text), ''), COALESCE(CAST(u.ds_unidorca AS text), ''),
    COALESCE(CAST(fd.cd_unidorca AS text), ''), COALESCE(CAST(u.ds_unidorca AS text), ''),
    CAST(fn.ds_funcao AS text), CAST(sf.ds_subfuncao AS text), CAST(pg.nm_programa AS text),
    COALESCE(CAST(fd.cd_projativ AS text), ''), COALESCE(CAST(pa.ds_projativ AS text), ''),
    COALESCE(CAST(NULLIF(regexp_replace(CAST(e.cd_categoriaeconomicadespesa AS text), '[^0-9]', '', 'g'), '') AS numeric), 0), COALESCE(CAST(ce.nm_categoriaeconomicadespesa AS text), ''),
    e.cd_fichadesp, COALESCE(CAST(e.ds_processo AS text), ''),
    '', '', '', '', '',
    '', '', '', '', '',
    '', '', '', COALESCE(CAST(e.ds_validade AS text), ''),
    CAST(NULLIF(regexp_replace(CAST(e.cd_destinacaorecurso AS text), '[^0-9]', '', 'g'), '') AS integer), CAST(dr.nm_destinacaorecurso AS text),
    0, '', 0, '',
    CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)),
    CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)),
    CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)),
    CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)), CAST(0 AS numeric(18,2)),
    CASE e.fl_tipo WHEN 1 THEN 'Empenho' WHEN 2 THEN 'Ordem de Pagamento' WHEN 3 THEN 'Anulação' ELSE NULL END,
    CAST(e.vl_empenho AS numeric(18,2)), e.dt_vencimento,
    NULL::text, NULL::text,
    COALESCE(CAST(NULLIF(left(fd.cd_funcao, 2), '') AS smallint), 0), COALESCE(CAST(NULLIF(substr(fd.cd_funcao, 3), '') AS smallint), 0),
    COALESCE(CAST(fd.cd_programa AS text), ''), 0,
    COALESCE(CAST(e.cd_destinacaorecurso AS text), ''), COALESCE(CAST(dr.nm_destinacaorecurso AS text), ''), CAST(0 AS numeric(18,2))
  FROM contempenhos e
  LEFT JOIN contfornecedores f ON f.cd_fornecedor = e.cd_fornecedor AND (f.cd_exercicio IS NULL OR f.cd_exercicio = e.cd_exercicio)
  LEFT JOIN contfichadespesa fd ON fd.cd_fichadesp = e.cd_fichadesp AND fd.cd_exercicio = e.cd_exercicio
  LEFT JOIN contunidadeorcamentaria u ON u.cd_unidorca = fd.cd_unidorca AND (u.cd_exercicio IS NULL OR u.cd_exercicio = e.cd_exercicio)
  LEFT JOIN contfuncoesprogramaticas fn ON fn.cd_funcao = left(CAST(fd.cd_funcao AS text), 2)
  LEFT JOIN contsubfuncao sf ON CAST(sf.cd_subfuncao AS text) = right(CAST(fd.cd_funcao AS text), 3) AND (sf.cd_exercicio IS NULL OR sf.cd_exercicio = e.cd_exercicio)
  LEFT JOIN contprograma pg ON pg.cd_programa = fd.cd_programa
  LEFT JOIN contprojetoatividade pa ON pa.cd_projativ = fd.cd_projativ AND (pa.cd_exercicio IS NULL OR pa.cd_exercicio = e.cd_exercicio)
  LEFT JOIN contcategoriaeconomicadespesa ce ON ce.cd_categoriaeconomicadespesa = e.cd_categoriaeconomicadespesa
  LEFT JOIN contdestinacaorecurso dr ON dr.cd_destinacaorecurso = e.cd_destinacaorecurso
  LEFT JOIN contmodalidadedespesa m ON m.cd_modalidadedespesa = e.cd_modalidadedespesa
  WHERE (spdespesasempenhadasgeral.entidade = 0 OR e.cd_entidade = spdespesasempenhadasgeral.entidade)
    AND e.cd_exercicio = spdespesasempenhadasgeral.exercicio
    AND e.dt_emissao BETWEEN spdespesasempenhadasgeral.datainicial AND spdespesasempenhadasgeral.datafinal
    AND (COALESCE(spdespesasempenhadasgeral.empenhotipo, 0) = 0 OR e.fl_tipo = spdespesasempenhadasgeral.empenhotipo)
    AND (COALESCE(spdespesasempenhadasgeral.empenho, 0) = 0 OR e.cd_empenho = spdespesasempenhadasgeral.empenho)
    AND (COALESCE(spdespesasempenhadasgeral.empenhob, 0) = 0 OR e.cd_empenhob = spdespesasempenhadasgeral.empenhob)
  ORDER BY e.dt_emissao, e.cd_empenho, e.cd_empenhob
$$;

-- Amount already committed on the same budget line (ficha) of the fiscal year before the given
-- commitment: commitments and payment orders add, annulments (FL_TIPO 3) subtract. One row, VL_EMPENHO.
CREATE OR REPLACE FUNCTION spempenhovaloranterior(
    exercicio integer, dataemissao timestamp, ficha integer, empenho integer, empenhob integer DEFAULT 0, tipo integer DEFAULT 1)
RETURNS TABLE ("VL_EMPENHO" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT CAST(COALESCE(sum(CASE WHEN e.fl_tipo = 3 THEN -e.vl_empenho ELSE e.vl_empenho END), 0) AS numeric(18,2))
  FROM contempenhos e
  WHERE e.cd_exercicio = spempenhovaloranterior.exercicio
    AND e.cd_fichadesp = spempenhovaloranterior.ficha
    AND (e.dt_emissao < spempenhovaloranterior.dataemissao
         OR (e.dt_emissao = spempenhovaloranterior.dataemissao
             AND (e.cd_empenho < spempenhovaloranterior.empenho
                  OR (e.cd_empenho = spempenhovaloranterior.empenho AND e.cd_empenhob < COALESCE(spempenhovaloranterior.empenhob, 0)))))
$$;
