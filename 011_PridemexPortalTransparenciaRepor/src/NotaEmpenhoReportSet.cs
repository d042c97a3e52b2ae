/*
 * Produces the commitment-note report stream. The query builds the rows; when it yields none the
 * method returns null, otherwise the injected report renders them in the format the arguments
 * request.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Service document reporting.
    /// </summary>
    public class NotaEmpenhoReportSet : INotaEmpenhoReportSet
    {
        #region "Private Fields" 
        private INotaEmpenhoReport _report;
        private INotaEmpenhoReportQuery _query;
        #endregion

        #region "Constructors"
        public NotaEmpenhoReportSet(INotaEmpenhoReport report, INotaEmpenhoReportQuery query)
        {
            _report = report;
            _query = query;
        }
        #endregion

        #region "Protected Properties"
        protected EnumExportFormat Format { get; set; }
        #endregion

        #region "Public Methods"
        public Stream ObterRelatorioNotaEmpenho(NotaEmpenhoReportArgs args)
        {
            var inventarios = _query.ListarInventarioEstoque(args);         

            // Callers get null rather than a document when the query finds no note.
            if (inventarios.HasNotItems()) return null;

            var rel = _report.Print(inventarios, args.Format);
            return rel;
        }
        #endregion
    }
}
