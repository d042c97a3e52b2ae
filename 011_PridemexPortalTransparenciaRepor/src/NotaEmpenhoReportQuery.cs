/*
 * Builds the data for a commitment-note report as a one-row list. The expense repository's note
 * query supplies most fields, which are copied into a NotaEmpenhoModel with mask-formatted codes
 * and non-negative amounts. The model is then completed from other repositories with the customer
 * name, cost centre, link, items and previous commitment total, and the balance is computed last.
 * Entidade and the date range drive the first query, while Exercicio and CodigoEmpenho drive the
 * follow-up lookups.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting query.
    /// </summary>
    public class NotaEmpenhoReportQuery : ReportQuery, INotaEmpenhoReportQuery
    {
        #region "Public Methods" 
        /// <summary>
        /// Builds a one-row commitment-note model. It returns null when no record is found, and the
        /// report set treats that as "no report".
        /// </summary>
        public IList<NotaEmpenhoModel> ListarInventarioEstoque(NotaEmpenhoReportArgs args)
        {
            // Repositories are resolved from the IoC container on each call rather than held in
            // fields, so the class keeps no state between calls.
            var bus = IoC.TryResolve<IDespesaRepository>();
            var despesa = bus.ObterDadosNotaEmpenho(args.Entidade, args.DataInicial, args.DataFinal, args.CodigoEmpenho);
            // Returning here means none of the follow-up repositories is queried for a missing
            // note.
            if (despesa.IsNull())
                return null;

            // Backslashes are stripped from each mask before MaskHelper.FormatTo applies it. Every
            // amount and quota goes through Math.Abs, so a stored DotacaoAtual of -1500 is shown
            // as 1500.
            var empenho = new NotaEmpenhoModel
            {
                Instituicao = despesa.Instituicao,
                Data = despesa.Data,
                Tipo = despesa.Tipo,
                CodigoPedido = despesa.CodigoPedido,
                CodigoEmpenho = despesa.CodigoEmpenho,
                CodigoEmpenhoOrigem = despesa.CodigoEmpenhoOrigem,
                EmpenhoTipo = despesa.EmpenhoTipo,
                DescricaoProcesso = despesa.DescricaoProcesso,
                CodigoFicha = despesa.CodigoFicha,
                CodigoFornecedor = despesa.CodigoFornecedor,
                NomeCredorFornecedor = despesa.NomeCredorFornecedor,
                CPFCNPJ = despesa.CPFCNPJ,
                Banco = despesa.Banco,
                NumeroAgencia = despesa.NumeroAgencia,
                DigitoAgencia = despesa.DigitoAgencia,
                NumeroConta = despesa.NumeroConta,
                DigitoConta = despesa.DigitoConta,
                Endereco = despesa.Endereco,
                Cidade = despesa.Cidade,
                Bairro = despesa.Bairro,
                UF = despesa.UF,
                CEP = despesa.CEP,
                LocalEntrega = despesa.LocalEntrega,
                TipoModalidade = despesa.TipoModalidade,
                Licitacao = despesa.Licitacao,
                CondicaoPagamento = despesa.CondicaoPagamento,
                PrazoEntrega = despesa.PrazoEntrega,
                Validade = despesa.Validade,
                Funcao = despesa.Funcao,
                SubFuncao = despesa.SubFuncao,
                Programa = despesa.Programa,
                CodigoOrgao = despesa.CodigoOrgao,
                NomeOrgao = despesa.NomeOrgao,
                CodigoUnidadeOrcamentaria = despesa.CodigoUnidadeOrcamentaria,
                DescricaoUnidadeOrcamentaria = despesa.DescricaoUnidadeOrcamentaria,
                CodigoUnidadeExecutora = despesa.CodigoUnidadeExecutora,
                DescricaoUnidadeExecutora = despesa.DescricaoUnidadeExecutora,
                CodigoAcao = despesa.CodigoAcao,
                DescricaoAcao = despesa.DescricaoAcao,
                CodigoCategoria = MaskHelper.FormatTo(despesa.CodigoCategoria, despesa.MascaraCategoriaEconomica.Replace(@"\", "")),
                DescricaoCategoria = despesa.DescricaoCategoria,
                CodigoDestinacaoRecurso = MaskHelper.FormatTo(despesa.CodigoDestinacaoRecurso, despesa.MascaraDestinacaoRecurso.Replace(@"\", "")),
                DescricaoDestinacaoRecurso = despesa.DescricaoDestinacaoRecurso,
                CodigoAtivoNaoFinanceiro = despesa.CodigoAtivoNaoFinanceiro,
                DescricaoAtivoNaoFinanceiroReduzido = despesa.DescricaoAtivoNaoFinanceiroReduzido,
                CodigoPassivoNaoFinanceiro = despesa.CodigoPassivoNaoFinanceiro,
                DescricaoPassivoNaoFinanceiroReduzido = despesa.DescricaoPassivoNaoFinanceiroReduzido,
                DotacaoAtual = Math.Abs(despesa.DotacaoAtual),
                ValorEmpenhoAnterior = Math.Abs(despesa.ValorEmpenhoAnterior),
                ValorEmpenhado = Math.Abs(despesa.ValorEmpenhado),
                ValorEmpenhadoGlobal = Math.Abs(despesa.ValorEmpenhadoGlobal),
                Cota1 = Math.Abs(despesa.Cota1),
                Cota2 = Math.Abs(despesa.Cota2),
                Cota3 = Math.Abs(despesa.Cota3),
                Cota4 = Math.Abs(despesa.Cota4),
                Cota5 = Math.Abs(despesa.Cota5),
                Cota6 = Math.Abs(despesa.Cota6),
                Cota7 = Math.Abs(despesa.Cota7),
                Cota8 = Math.Abs(despesa.Cota8),
                Cota9 = Math.Abs(despesa.Cota9),
                Cota10 = Math.Abs(despesa.Cota10),
                Cota11 = Math.Abs(despesa.Cota11),
                Cota12 = Math.Abs(despesa.Cota12)
            };

            #region "Preenchendo dados que não estão no resultado da procedure"
            // Replaces the Instituicao copied from the record with the CustomerName global
            // setting.
            empenho.Instituicao = GlobalHelper.GetOrDefault<string>("CustomerName");

            // The third argument is null here, so the cost centre, link and items are looked up by
            // year and commitment code alone.
            var cc = IoC.TryResolve<ICentroCustoRepository>();
            empenho.CentroCusto = cc.ObterPorEmpenho(args.Exercicio, args.CodigoEmpenho, null);

            var vinc = IoC.TryResolve<IVinculoRepository>();
            empenho.Vinculo = vinc.ObterPorEmpenho(args.Exercicio, args.CodigoEmpenho, null);

            var empen = IoC.TryResolve<IEmpenhoRepository>();
            empenho.Itens = empen.ListarEmpenhoItem(args.Exercicio, args.CodigoEmpenho, null);
            // Items with a null or empty Codigo get "0", so each printed item has a code.
            foreach (var item in empenho.Itens)
                if (string.IsNullOrEmpty(item.Codigo)) item.Codigo = "0";

            // The previous commitment total is matched on year, date, ficha, commitment code and
            // type. The 0 sits where OrdemPagamentoReportQuery passes CodigoEmpenhoB. This value
            // replaces the ValorEmpenhoAnterior set in the initializer and must be assigned before
            // the balance below uses it.
            var criterio = empen.ObterEmpenhoAnterior(args.Exercicio, empenho.Data, empenho.CodigoFicha, args.CodigoEmpenho, 0, empenho.Tipo);
            empenho.ValorEmpenhoAnterior = Math.Abs(criterio.ValorEmpenho);

            // An annulment adds its amount back, other types subtract it, and the result is made
            // non-negative. With DotacaoAtual 1000, previous 300 and current 200, Anulacao gives
            // 900 and any other type gives 500.
            if (empenho.Tipo == EnumTipoEmpenho.Anulacao)
                empenho.Saldo = Math.Abs(empenho.DotacaoAtual - empenho.ValorEmpenhoAnterior + empenho.ValorEmpenhado);
            else
                empenho.Saldo = Math.Abs(empenho.DotacaoAtual - empenho.ValorEmpenhoAnterior - empenho.ValorEmpenhado);
            #endregion

            // A one-element list is what NotaEmpenhoReportSet checks for rows and hands to Print.
            return new List<NotaEmpenhoModel>
            {
                empenho
            };
        }
        #endregion

    }
}
