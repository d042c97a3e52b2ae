/*
 * Turns expense search results into flat report rows. ListarDespesas passes the report arguments
 * to the expense business service's search and maps each returned record to a DespesaModel.
 * ObterValor picks the amount column that fills Valor from the requested expense type.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting query.
    /// </summary>
    public class DespesaReportQuery : ReportQuery, IDespesaReportQuery
    {
        #region "Public Methods" 
        /// <summary>
        /// Returns one model per record, in the order the search returns them; an empty search
        /// gives an empty list.
        /// </summary>
        public IList<DespesaModel> ListarDespesas(DespesaReportArgs args)
        {
            var despesaBus = IoC.TryResolve<IDespesaBusiness>();
            // All eight filter arguments are passed by position, so their order must match the
            // Pesquisar parameter list.
            var list = despesaBus.Pesquisar(
                args.TipoDespesa, 
                args.Entidade, 
                args.DataInicial, 
                args.DataFinal, 
                args.CodigoFornecedor, 
                args.Tipo, 
                args.Filtro, 
                args.CodigoFiltro);

            // Every row carries the requested TipoDespesa. For Paga, the Empenho column shows
            // EmpenhoPago; for any other type it shows CodigoEmpenho as text. Valor comes from
            // ObterValor, so a Liquidada row gets ValorLiquidado.
            return list.Select(x => new DespesaModel
            {
                Tipo = args.TipoDespesa,
                Empenho = (args.TipoDespesa == EnumTipoDespesa.Paga ? x.EmpenhoPago : x.CodigoEmpenho.ToString()),
                Codigo = x.CodigoLiquidacao,
                Data = x.Data,
                CpfCnpj = x.CPFCNPJ,
                CredorFornecedor = x.NomeCredorFornecedorReduzido,
                Descricao = x.DescricaoHistoricoReduzida,
                ModLic = x.TipoModalidade,
                Licitacao = x.Licitacao,
                Valor = ObterValor(x, args.TipoDespesa)
            }).ToList();
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// Chooses the amount column by expense type: committed for Empenhada, settled for
        /// Liquidada, and paid for every other value.
        /// </summary>
        private decimal ObterValor(Despesa desp, EnumTipoDespesa tipo)
        {
            if (tipo == EnumTipoDespesa.Empenhada)
                return desp.ValorEmpenhado;
            else if (tipo == EnumTipoDespesa.Liquidada)
                return desp.ValorLiquidado;
            return desp.ValorPago;
        }
        #endregion
    }
}
