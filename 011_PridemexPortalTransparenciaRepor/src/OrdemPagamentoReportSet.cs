/*
 * Produces the payment-order report stream. Rows come from the query's ListarInventarioEstoque;
 * when there are none the method returns null, otherwise the injected report prints them in
 * args.Format.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Service document reporting.
    /// </summary>
    public class OrdemPagamentoReportSet : IOrdemPagamentoReportSet
    {
        #region "Private Fields" 
        private IOrdemPagamentoReport _report;
        private IOrdemPagamentoReportQuery _query;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Report and query are supplied once here and reused by every call.
        /// </summary>
        public OrdemPagamentoReportSet(IOrdemPagamentoReport report, IOrdemPagamentoReportQuery query)
        {
            _report = report;
            _query = query;
        }
        #endregion

        #region "Protected Properties"
        protected EnumExportFormat Format { get; set; }
        #endregion

        #region "Public Methods"
        public Stream ObterRelatorioOrdemPagamento(OrdemPagamentoReportArgs args)
        {
            var inventarios = _query.ListarInventarioEstoque(args);         

            // Callers must expect a null stream when the query finds no payment order.
            if (inventarios.HasNotItems()) return null;

            var rel = _report.Print(inventarios, args.Format);
            return rel;
        }
        #endregion
    }
}
