/*
 * Builds the data for a settlement-note report as a one-row list. The expense repository supplies
 * the settlement record. The accounting masks for the starting year format the economic-category
 * and resource-destination codes. The commitment's items become the expense specification, and the
 * settlement's documents are attached from their own repository.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting query.
    /// </summary>
    public class NotaLiquidacaoReportQuery : ReportQuery, INotaLiquidacaoReportQuery
    {
        #region "Public Methods" 
        public IList<NotaLiquidacaoModel> ObterDadosLiquidacao(NotaLiquidacaoReportArgs args)
        {
            var bus = IoC.TryResolve<IDespesaRepository>();
            var despesa = bus.ObterDadosNotaLiquidacao(args.Entidade, args.DataInicial, args.DataFinal, args.CodigoEmpenho, 0, args.CodigoLiquidacao);
            // A missing settlement returns null before any masks, items or documents are fetched.
            if (despesa.IsNull())
                return null;

            // Masks are chosen by the year of DataInicial, not by Exercicio, so codes are
            // formatted with the masks of the year the range starts in.
            var mascara = ContabilidadeMascaraHelper.ObterMascara(EnumTipoMascara.CategoriaEconomicaDespesa, args.DataInicial.Year);
            var mascaraDestinacao = ContabilidadeMascaraHelper.ObterMascara(EnumTipoMascara.DestinacaoRecursos, args.DataInicial.Year);
            var item = EmpenhoHelper.ObterItens(args.Exercicio, args.CodigoEmpenho, 0);

            // Unlike the commitment note, amounts are copied as stored, without Math.Abs.
            // Interessado joins supplier code and name, so code 15 and name N give "15 - N".
            var liquid = new NotaLiquidacaoModel
            {
                Empenho = despesa.CodigoEmpenho,
                CodigoLiquidacao = despesa.CodigoLiquidacao,
                DataLiquidacao = despesa.DataLiquidacao,
                DataVencimento = despesa.DataVencimento,
                Processo = despesa.Processo,
                Ficha = despesa.CodigoFicha,
                Interessado = despesa.CodigoFornecedor + " - " + despesa.NomeFornecedor,
                Validade = despesa.Validade,
                Responsavel = despesa.Responsavel,
                Nota = despesa.DescricaoHistorico,
                ValorLiquidado = despesa.ValorLiquidado,
                CodigoOrgao = despesa.CodigoOrgao,
                DescricaoOrgao = despesa.DescricaoOrgao,
                CodigoUnidadeOrcamentaria = despesa.CodigoUnidadeOrcamentaria,
                DescricaoUnidadeOrcamentaria = despesa.DescricaoUnidadeOrcamentaria,
                CodigoUnidadeDespesa = despesa.CodigoUnidadeExecutora,
                DescricaoUnidadeDespesa = despesa.DescricaoUnidadeExecutora,
                CodigoFuncionalProgramatica = despesa.CodigoFuncao,
                DescricaoFuncionalProgramatica = despesa.DescricaoFuncao,
                CodigoProjAtivOper = despesa.CodigoProjAtivOper,
                DescricaoProjAtivOper = despesa.DescricaoProjAtivOper,
                CodigoClassificacaoEconomica = MaskHelper.FormatTo(despesa.CodigoCategoriaEconomicaDespesa, mascara),
                DescricaoClassificacaoEconomica = despesa.NomeCategoriaEconomicaDespesa,
                CodigoDestinacaoRecurso = MaskHelper.FormatTo(despesa.CodigoDestinacaoRecurso, mascaraDestinacao),
                DescricaoDestinacaoRecurso = despesa.DescricaoDestinacaoRecurso,
                EspecificacaoDespesa = item
            };

            var repository = IoC.TryResolve<ILiquidacaoDocumentoRepository>();
            // Documents are read by year and settlement code only, whatever the date range.
            liquid.Documentos = repository.ListarPorCodigo(args.Exercicio, args.CodigoLiquidacao);

            // This one-element list is what NotaLiquidacaoReportSet checks for rows before
            // printing.
            return new List<NotaLiquidacaoModel>
            {
                liquid
            };
        }

        #endregion

    }
}
