/*
 * Turns DataRow query results into Despesa and Liquidacao entities and builds the option lists for
 * expense filters. Both converters read columns by fixed name, so the SQL that fills the row has
 * to project every column they index. Text fields go through ToString, while numeric and date
 * fields go through the framework's AsInt, AsDecimal and AsDateTime. ListarFiltro picks a
 * repository from the IoC container by filter kind and lists its items for one fiscal year. It
 * then hands them to PadronizarFiltro, which reads each item into a uniform code and name pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class DespesaHelper
    {
        /// <summary>
        /// Fills one Despesa from one row, column by column. Only VL_EMPENHADO, VL_LIQUIDADO and
        /// VL_PAGO may be absent. If any other indexed column is missing from the row's table, the
        /// DataRow indexer throws ArgumentException before the entity is returned.
        /// </summary>
        public static Despesa ConvertToEmpenho(DataRow item)
        {
            Despesa despesa = new Despesa();

            despesa.CodigoEmpenho = item["CD_EMPENHO"].AsInt();
            despesa.CodigoEmpenhoB = item["CD_EMPENHOB"].AsInt();
            despesa.CodigoEmpenhoOrigem = item["CD_EMPENHOORIGEM"].AsInt();
            despesa.CodigoEmpenhoBOrigem = item["CD_EMPENHOBORIGEM"].AsInt();
            despesa.CPFCNPJ = item["NR_CPFCNPJ"].ToString();
            despesa.NomeCredorFornecedor = item["NM_FORNECEDOR"].ToString();
            despesa.DescricaoHistorico = item["DS_HISTORICO"].ToString();
            despesa.TipoModalidade = item["TP_MODALIDADE"].ToString();
            despesa.Licitacao = item["NR_LICITACAO"].ToString();
            // Only these three columns are probed with Columns.Contains. For example, a row whose
            // table lacks VL_PAGO gets ValorPago 0 instead of an exception, so a missing column
            // looks the same as a stored zero.
            despesa.ValorEmpenhado = item.Table.Columns.Contains("VL_EMPENHADO") ? item["VL_EMPENHADO"].AsDecimal() : 0;
            despesa.ValorLiquidado = item.Table.Columns.Contains("VL_LIQUIDADO") ? item["VL_LIQUIDADO"].AsDecimal() : 0m;
            despesa.ValorPago = item.Table.Columns.Contains("VL_PAGO") ? item["VL_PAGO"].AsDecimal() : 0m;

            despesa.CodigoFornecedor = item["CD_FORNECEDOR"].AsInt();
            despesa.Data = item["DT_EMPENHO"].AsDateTime();
            // FL_TIPO is converted to int first and only then mapped onto EnumTipoEmpenho through
            // GetEnum.
            despesa.Tipo = item["FL_TIPO"].AsInt().GetEnum<EnumTipoEmpenho>();
            despesa.CodigoPedido = item["CD_PEDIDO"].AsInt();

            despesa.CodigoOrgao = item["CD_ORGAO"].AsInt();
            despesa.NomeOrgao = item["NM_ORGAO"].ToString();
            // Unit codes are kept as strings while CD_ORGAO above is converted to int.
            // ConvertToLiquidacao reads CD_ORGAO as a string, so the two entities type the same
            // column differently.
            despesa.CodigoUnidadeOrcamentaria = item["CD_UNIDADEORCAMENTARIA"].ToString();
            despesa.DescricaoUnidadeOrcamentaria = item["NM_UNIDADEORCAMENTARIA"].ToString();
            despesa.CodigoUnidadeExecutora = item["CD_UNIDADEEXECUTORA"].ToString();
            despesa.DescricaoUnidadeExecutora = item["NM_UNIDADEEXECUTORA"].ToString();
            despesa.Funcao = item["NM_FUNCAO"].ToString();
            despesa.SubFuncao = item["NM_SUBFUNCAO"].ToString();
            despesa.Programa = item["NM_PROGRAMA"].ToString();
            despesa.CodigoAcao = item["CD_ACAO"].AsInt();
            despesa.DescricaoAcao = item["NM_ACAO"].ToString();
            despesa.CodigoCategoria = item["CD_CATEGORIA"].AsInt();
            despesa.DescricaoCategoria = item["NM_CATEGORIA"].ToString();
            despesa.CodigoFicha = item["CD_FICHA"].AsInt();
            despesa.DescricaoProcesso = item["DS_PROCESSO"].ToString();
            despesa.Banco = item["DS_BANCO"].ToString();
            despesa.NumeroAgencia = item["DS_AGENCIA"].ToString();
            despesa.DigitoAgencia = item["DS_DIG_AGENCIA"].ToString();
            despesa.NumeroConta = item["DS_CONTA"].ToString();
            despesa.DigitoConta = item["DS_DIG_CONTA"].ToString();
            despesa.Endereco = item["DS_ENDERECO"].ToString();
            despesa.Bairro = item["DS_BAIRRO"].ToString();
            despesa.Cidade = item["DS_CIDADE"].ToString();
            despesa.UF = item["DS_UF"].ToString();
            despesa.CEP = item["DS_CEP"].ToString();
            despesa.LocalEntrega = item["DS_LOCAL_ENTREGA"].ToString();
            despesa.CondicaoPagamento = item["DS_CONDICAO_PAGTO"].ToString();
            despesa.PrazoEntrega = item["DS_PRAZO_ENTREGA"].ToString();
            despesa.Validade = item["DS_VALIDADE"].ToString();
            despesa.CodigoDestinacaoRecurso = item["CD_DESTINACAORECURSO"].AsInt();
            despesa.DescricaoDestinacaoRecurso = item["NM_DESTINACAORECURSO"].ToString();
            despesa.CodigoAtivoNaoFinanceiro = item["CD_ATIVONAOFINANCEIRO"].ToString();
            despesa.DescricaoAtivoNaoFinanceiroReduzido = item["DS_ATIVONAOFINANCEIROREDUZIDO"].ToString();
            despesa.CodigoPassivoNaoFinanceiro = item["CD_PASSIVONAOFINANCEIRO"].ToString();
            despesa.DescricaoPassivoNaoFinanceiroReduzido = item["DS_PASSIVONAOFINANCEIROREDUZIDO"].ToString();
            despesa.DotacaoAtual = item["VL_DOTACAOATUAL"].AsDecimal();
            despesa.Saldo = item["VL_SALDO"].AsDecimal();
            // VL_COTA1 to VL_COTA12 map one to one onto Cota1 to Cota12. Unlike the three value
            // columns above, they are not probed first, so all twelve must be present in the row.
            despesa.Cota1 = item["VL_COTA1"].AsDecimal();
            despesa.Cota2 = item["VL_COTA2"].AsDecimal();
            despesa.Cota3 = item["VL_COTA3"].AsDecimal();
            despesa.Cota4 = item["VL_COTA4"].AsDecimal();
            despesa.Cota5 = item["VL_COTA5"].AsDecimal();
            despesa.Cota6 = item["VL_COTA6"].AsDecimal();
            despesa.Cota7 = item["VL_COTA7"].AsDecimal();
            despesa.Cota8 = item["VL_COTA8"].AsDecimal();
            despesa.Cota9 = item["VL_COTA9"].AsDecimal();
            despesa.Cota10 = item["VL_COTA10"].AsDecimal();
            despesa.Cota11 = item["VL_COTA11"].AsDecimal();
            despesa.Cota12 = item["VL_COTA12"].AsDecimal();

            despesa.EmpenhoTipo = item["NM_EMPENHOTIPO"].ToString();
            despesa.ValorEmpenhadoGlobal = item["VL_EMPENHOGLOBAL"].AsDecimal();

            despesa.DataVencimento = item["DT_VENCIMENTO"].AsDateTime();
            despesa.MascaraCategoriaEconomica = item["DS_MASCARACATEGORIAECONOMICADESPESA"].ToString();
            despesa.MascaraDestinacaoRecurso = item["DS_MASCARADESTINACAORECURSO"].ToString();

            return despesa;
        }
        /// <summary>
        /// Uses the same column-by-column mapping for a liquidation row, but with different columns
        /// from ConvertToEmpenho. The fiche code comes from CD_FICHADESP as text, and the organ and
        /// function descriptions come from DS_ columns. VL_LIQUIDADO is required here because it is
        /// read without a Columns.Contains check.
        /// </summary>
        public static Liquidacao ConvertToLiquidacao(DataRow item)
        {
            Liquidacao liquidacao = new Liquidacao();

            liquidacao.CodigoEmpenho = item["CD_EMPENHO"].AsInt();
            liquidacao.CodigoLiquidacao = item["CD_LIQUIDACAO"].AsInt();
            liquidacao.DataLiquidacao = item["DT_LIQUIDA"].AsDateTime();
            liquidacao.DataVencimento = item["DT_VENCIMENTO"].AsDateTime();
            liquidacao.Processo = item["DS_PROCESSO"].ToString();
            liquidacao.CodigoFicha = item["CD_FICHADESP"].ToString();
            liquidacao.CpfCnpj = item["NR_CPFCNPJ"].ToString();
            liquidacao.CodigoFornecedor = item["CD_FORNECEDOR"].AsInt();
            liquidacao.NomeFornecedor = item["NM_FORNECEDOR"].ToString();
            liquidacao.Validade = item["DS_VALIDADE"].ToString();
            liquidacao.Responsavel = item["DS_RESPONSAVEL"].ToString();
            liquidacao.DescricaoHistorico = item["DS_HISTORICO"].ToString();
            liquidacao.CodigoOrgao = item["CD_ORGAO"].ToString();
            liquidacao.DescricaoOrgao = item["DS_ORGAO"].ToString();
            liquidacao.CodigoUnidadeOrcamentaria = item["CD_UNIDADEORCAMENTARIA"].ToString();
            liquidacao.DescricaoUnidadeOrcamentaria = item["DS_UNIDADEORCAMENTARIA"].ToString();
            liquidacao.CodigoUnidadeExecutora = item["CD_UNIDADEEXECUTORA"].ToString();
            liquidacao.DescricaoUnidadeExecutora = item["DS_UNIDADEEXECUTORA"].ToString();
            liquidacao.CodigoFuncao = item["CD_FUNCAO"].ToString();
            liquidacao.DescricaoFuncao = item["DS_FUNCAO"].ToString();
            liquidacao.CodigoDestinacaoRecurso = item["CD_DESTINACAORECURSO"].ToString();
            liquidacao.DescricaoDestinacaoRecurso = item["NM_DESTINACAORECURSO"].ToString();
            liquidacao.CodigoProjAtivOper = item["CD_PROJATIV"].ToString();
            liquidacao.DescricaoProjAtivOper = item["DS_PROJATIV"].ToString();
            liquidacao.CodigoCategoriaEconomicaDespesa = item["CD_CATEGORIAECONOMICADESPESA"].ToString();
            liquidacao.NomeCategoriaEconomicaDespesa = item["NM_CATEGORIAECONOMICADESPESA"].ToString();
            liquidacao.DescricaoEmpenho = item["DS_EMPENHO"].ToString();
            liquidacao.ValorLiquidado = item["VL_LIQUIDADO"].AsDecimal();

            return liquidacao;
        }
        /// <summary>
        /// Dispatches on the filter kind to one repository resolved from the IoC container and
        /// lists its rows for the given fiscal year. A kind without a case returns null rather than
        /// an empty list, so callers have to test for null.
        /// </summary>
        public static List<FiltroModel> ListarFiltro(EnumFiltroDespesa filtro, int exercicio)
        {
            switch (filtro)
            {
                case EnumFiltroDespesa.Acao: return PadronizarFiltro(IoC.TryResolve<IAcaoRepository>().Listar(exercicio));
                case EnumFiltroDespesa.Categoria: return PadronizarFiltro(IoC.TryResolve<ICategoriaRepository>().Listar(exercicio));
                case EnumFiltroDespesa.FonteDeRecursos: return PadronizarFiltro(IoC.TryResolve<IFonteDeRecursoRepository>().Listar(exercicio));
                case EnumFiltroDespesa.Orgao: return PadronizarFiltro(IoC.TryResolve<IOrgaoRepository>().Listar(exercicio));
                case EnumFiltroDespesa.Programa: return PadronizarFiltro(IoC.TryResolve<IProgramaRepository>().Listar(exercicio));
                case EnumFiltroDespesa.SubFuncoes: return PadronizarFiltro(IoC.TryResolve<ISubFuncaoRepository>().Listar(exercicio));
                default: return null;
            }
        }
        /// <summary>
        /// Reads the properties named Codigo and Nome from each item through Reflector, converting
        /// Codigo with AsInt and Nome with ToString, so each item type passed here needs properties
        /// with exactly those names. Item order is kept, and an empty input gives an empty list.
        /// </summary>
        private static List<FiltroModel> PadronizarFiltro<T>(IList<T> list)
        {
            var retorno = new List<FiltroModel>();
            foreach (T t in list)
            {
                retorno.Add(new FiltroModel { Codigo = Reflector.GetPropertyValue(t, "Codigo").AsInt(), Nome = Reflector.GetPropertyValue(t, "Nome").ToString() });
            }

            return retorno;
        }

    }
}
