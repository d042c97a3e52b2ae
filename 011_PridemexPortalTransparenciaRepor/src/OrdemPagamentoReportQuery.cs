/*
 * Builds the data for a payment-order report as a one-row list. It follows the same steps as the
 * commitment note but is keyed by two commitment codes, CodigoEmpenho and CodigoEmpenhoB. The
 * expense repository's payment-order query supplies the record, copied with masked codes and
 * non-negative amounts. The customer name, cost centre, link, items and previous payment-order
 * total are then filled in from other repositories using Exercicio and both codes. No balance is
 * computed here.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting query.
    /// </summary>
    public class OrdemPagamentoReportQuery : ReportQuery, IOrdemPagamentoReportQuery
    {
        #region "Public Methods" 
        public IList<OrdemPagamentoModel> ListarInventarioEstoque(OrdemPagamentoReportArgs args)
        {
            // The repository comes from the IoC container on each call. Entidade, the date range
            // and both commitment codes select the record.
            var bus = IoC.TryResolve<IDespesaRepository>();
            var despesa = bus.ObterDadosOrdemPagamento(args.Entidade, args.DataInicial, args.DataFinal, args.CodigoEmpenho, args.CodigoEmpenhoB);
            // A missing record returns null, which OrdemPagamentoReportSet turns into a null
            // stream. No other repository is queried in that case.
            if (despesa.IsNull())
                return null;

            // ValorOrdemPagamento takes the record's ValorEmpenhado and EmpenhoGlobal takes its
            // ValorEmpenhadoGlobal, both as absolute values, so a stored -250 prints as 250.
            // Vencimento comes from DataVencimento, and backslashes are removed from the masks
            // before formatting.
            var empenho = new OrdemPagamentoModel
            {
                Instituicao = despesa.Instituicao,
                Data = despesa.Data,
                Tipo = despesa.Tipo,
                CodigoEmpenho = despesa.CodigoEmpenho,
                CodigoEmpenhoB = despesa.CodigoEmpenhoB,
                CodigoEmpenhoOrigem = despesa.CodigoEmpenhoOrigem,
                CodigoEmpenhoBOrigem = despesa.CodigoEmpenhoBOrigem,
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
                Bairro = despesa.Bairro,
                Cidade = despesa.Cidade,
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
                EmpenhoGlobal = Math.Abs(despesa.ValorEmpenhadoGlobal),
                ValorOrdemPagamento = Math.Abs(despesa.ValorEmpenhado),
                Vencimento = despesa.DataVencimento,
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
            // Replaces the Instituicao copied above with the CustomerName global setting.
            empenho.Instituicao = GlobalHelper.GetOrDefault<string>("CustomerName");

            // Cost centre, link and items all receive CodigoEmpenhoB as the third argument, where
            // the commitment-note query passes null.
            var cc = IoC.TryResolve<ICentroCustoRepository>();
            empenho.CentroCusto = cc.ObterPorEmpenho(args.Exercicio, args.CodigoEmpenho, args.CodigoEmpenhoB);

            var vinc = IoC.TryResolve<IVinculoRepository>();
            empenho.Vinculo = vinc.ObterPorEmpenho(args.Exercicio, args.CodigoEmpenho, args.CodigoEmpenhoB);

            var empen = IoC.TryResolve<IEmpenhoRepository>();
            empenho.Itens = empen.ListarEmpenhoItem(args.Exercicio, args.CodigoEmpenho, args.CodigoEmpenhoB);
            // Blank item codes become "0", changing the items returned by ListarEmpenhoItem in
            // place.
            foreach (var item in empenho.Itens)
                if (string.IsNullOrEmpty(item.Codigo)) item.Codigo = "0";

            // The previous total is matched on year, date, ficha, both commitment codes and type,
            // and stored as an absolute value, so -800 becomes 800.
            var criterio = empen.ObterEmpenhoAnterior(args.Exercicio, empenho.Data, empenho.CodigoFicha, args.CodigoEmpenho, args.CodigoEmpenhoB, empenho.Tipo);
            empenho.OrdemPagamentoAnterior = Math.Abs(criterio.ValorEmpenho);
            #endregion

            // A one-element list lets the report set check for rows and pass it to Print.
            var resultado = new List<OrdemPagamentoModel>();
            resultado.Add(empenho);

            return resultado;
        }
        #endregion

    }
}
