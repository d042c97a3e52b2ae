/*
 * Produces the settlement-note report stream. It asks the query for rows and passes them to the
 * injected report, or returns null when there are no rows to print.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Service document reporting.
    /// </summary>
    public class NotaLiquidacaoReportSet : INotaLiquidacaoReportSet
    {
        #region "Private Fields" 
        private INotaLiquidacaoReport _report;
        private INotaLiquidacaoReportQuery _query;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Both collaborators come from the caller and are kept for the lifetime of the set.
        /// </summary>
        public NotaLiquidacaoReportSet(INotaLiquidacaoReport report, INotaLiquidacaoReportQuery query)
        {
            _report = report;
            _query = query;
        }
        #endregion

        #region "Protected Properties"
        protected EnumExportFormat Format { get; set; }
        #endregion

        #region "Public Methods"
        public Stream ObterRelatorioNotaLiquidacao(NotaLiquidacaoReportArgs args)
        {
            var liquidacoes = _query.ObterDadosLiquidacao(args);

            // The null that the query returns for a missing settlement ends here as a null stream,
            // so callers must check the result for null.
            if (liquidacoes.HasNotItems()) return null;

            var rel = _report.Print(liquidacoes, args.Format);
            return rel;
        }
        #endregion
    }
}
