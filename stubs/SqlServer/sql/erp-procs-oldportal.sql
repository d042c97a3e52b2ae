-- Stand-in for SQL Server (TDS server handing statements to PostgreSQL): the ERP stored procedures the older
-- portal (036) calls by name that sql/erp-procs.sql lacks, written as PostgreSQL functions over the ERP
-- tables (the stand-in turns an RPC call of spXxx(@A = ..) into SELECT * FROM spxxx(a => ..)). Result columns
-- carry the names 036's grids bind; entity 0 means every entity, as in spdespesasempenhadasgeral.

-- Settlements (liquidações) of the period: one row per settlement, estornos negative.
CREATE OR REPLACE FUNCTION spdespesasliquidadasgeral(
    entidade integer, exercicio integer, datainicial timestamp, datafinal timestamp, empenhotipo integer DEFAULT 0)
RETURNS TABLE ("DT_LIQUIDACAO" timestamp, "CD_EMPENHO" numeric, "CD_EMPENHOB" integer, "CD_LIQUIDACAO" integer,
    "NM_FORNECEDOR" text, "NR_CPFCNPJ" text, "DS_HISTORICO" text, "VL_LIQUIDADO" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT l.dt_liquida, CAST(l.cd_empenho AS numeric), l.cd_empenhob, l.cd_liquidacao,
    COALESCE(CAST(f.ds_nome AS text), ''), COALESCE(CAST(f.ds_cgc AS text), ''), COALESCE(CAST(l.ds_liquidacao AS text), ''),
    CAST(CASE WHEN l.fl_tipo = 'L' THEN l.vl_empenho ELSE -l.vl_empenho END AS numeric(18,2))
  FROM contempenholiquidacao l
  JOIN contempenhos e ON e.cd_empenho = l.cd_empenho AND e.cd_empenhob = l.cd_empenhob AND e.cd_exercicio = l.cd_exercicio
  LEFT JOIN contfornecedores f ON f.cd_fornecedor = e.cd_fornecedor AND (f.cd_exercicio IS NULL OR f.cd_exercicio = e.cd_exercicio)
  WHERE (spdespesasliquidadasgeral.entidade = 0 OR e.cd_entidade = spdespesasliquidadasgeral.entidade)
    AND l.cd_exercicio = spdespesasliquidadasgeral.exercicio
    AND l.dt_liquida BETWEEN spdespesasliquidadasgeral.datainicial AND spdespesasliquidadasgeral.datafinal
  ORDER BY l.dt_liquida, l.cd_empenho, l.cd_liquidacao
$$;

-- Payments of the period: one row per commitment movement (CONT_MOVIMENTACAO FL_TIPO 'E'), a withdrawal
-- (FL_DEPRET 'R') positive, a return negative, as the portal's own payment queries count them.
CREATE OR REPLACE FUNCTION spdespesaspagasgeral(
    entidade integer, exercicio integer, datainicial timestamp, datafinal timestamp, empenhotipo integer DEFAULT 0)
RETURNS TABLE ("DT_PAGAMENTO" timestamp, "CD_EMPENHO" numeric, "CD_EMPENHOB" integer,
    "NM_FORNECEDOR" text, "NR_CPFCNPJ" text, "VL_PAGO" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT mv.dt_movto, CAST(mv.cd_empenho AS numeric), mv.cd_empenhob,
    COALESCE(CAST(f.ds_nome AS text), ''), COALESCE(CAST(f.ds_cgc AS text), ''),
    CAST(CASE WHEN mv.fl_depret = 'R' THEN mv.vl_movimento ELSE -mv.vl_movimento END AS numeric(18,2))
  FROM cont_movimentacao mv
  JOIN contempenhos e ON e.cd_empenho = mv.cd_empenho AND e.cd_empenhob = mv.cd_empenhob AND e.cd_exercicio = mv.cd_exercicio
  LEFT JOIN contfornecedores f ON f.cd_fornecedor = e.cd_fornecedor AND (f.cd_exercicio IS NULL OR f.cd_exercicio = e.cd_exercicio)
  WHERE mv.fl_tipo = 'E'
    AND (spdespesaspagasgeral.entidade = 0 OR e.cd_entidade = spdespesaspagasgeral.entidade)
    AND mv.cd_exercicio = spdespesaspagasgeral.exercicio
    AND mv.dt_movto BETWEEN spdespesaspagasgeral.datainicial AND spdespesaspagasgeral.datafinal
  ORDER BY mv.dt_movto, mv.cd_empenho, mv.cd_empenhob
$$;

-- The same payments under the older name About calls.
CREATE OR REPLACE FUNCTION spdespesaspagas(
    entidade integer, exercicio integer, datainicial timestamp, datafinal timestamp, empenhotipo integer DEFAULT 0)
RETURNS TABLE ("DT_PAGAMENTO" timestamp, "CD_EMPENHO" numeric, "CD_EMPENHOB" integer,
    "NM_FORNECEDOR" text, "NR_CPFCNPJ" text, "VL_PAGO" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT * FROM spdespesaspagasgeral(entidade, exercicio, datainicial, datafinal, empenhotipo)
$$;

-- Revenue balance of the period: one row per revenue account (ficha) with movements in it, collected
-- (FL_DEPRET 'D') in VL_NO_MES and cancelled (FL_DEPRET 'R') in VL_CANCELADA.
CREATE OR REPLACE FUNCTION spbalancetereceita(
    exercicio integer, datainicial timestamp, datafinal timestamp, entidade integer DEFAULT 0)
RETURNS TABLE ("CD_FICHAREC" integer, "CD_RECEITA" text, "DS_RECEITA" text, "VL_ORCADO" numeric(18,2),
    "VL_NO_MES" numeric(18,2), "VL_CANCELADA" numeric(18,2))
LANGUAGE sql STABLE AS $$
  SELECT fr.cd_ficharec, COALESCE(CAST(fr.cd_receita AS text), ''), COALESCE(CAST(fr.ds_receita AS text), ''),
    CAST(COALESCE(fr.vl_orcado, 0) AS numeric(18,2)),
    CAST(COALESCE(sum(CASE WHEN mv.fl_depret = 'D' THEN mv.vl_movimento ELSE 0 END), 0) AS numeric(18,2)),
    CAST(COALESCE(sum(CASE WHEN mv.fl_depret = 'R' THEN mv.vl_movimento ELSE 0 END), 0) AS numeric(18,2))
  FROM contfichareceita fr
  JOIN cont_movimentacao mv ON mv.cd_ficharec = fr.cd_ficharec AND mv.cd_exercicio = fr.cd_exercicio AND mv.fl_tipo = 'R'
  WHERE fr.cd_exercicio = spbalancetereceita.exercicio
    AND (spbalancetereceita.entidade = 0 OR fr.cd_entidade = spbalancetereceita.entidade)
    AND mv.dt_movto BETWEEN spbalancetereceita.datainicial AND spbalancetereceita.datafinal
  GROUP BY fr.cd_ficharec, fr.cd_receita, fr.ds_receita, fr.vl_orcado
  ORDER BY fr.cd_ficharec
$$;
