/*
 * Produces the bidding report as a stream. It copies the date range, Modalidade and Status onto
 * the injected report, lists the matching rows through the query, and prints them in the requested
 * format.
 */
using System.Collections.Generic;
using System.IO;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.Model;
using Pridemex.PortalTransparencia.Report.Report;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework; 

namespace Pridemex.PortalTransparencia.Report.ReportSet
{
    public class LicitacaoReportSet : ILicitacaoReportSet
    {
        private ILicitacaoReport _report;
        private ILicitacaoReportQuery _query;

        public LicitacaoReportSet(ILicitacaoReport rptLicitacaoPaga, ILicitacaoReportQuery query)
        {
            this._report = rptLicitacaoPaga;
            this._query = query;
        }

        /// <summary>
        /// Null, not an empty stream, comes back when HasNotItems finds no rows. The four values
        /// set first remain on the report instance.
        /// </summary>
        public Stream ObterRelLicitacao(LicitacaoReportArgs args)
        {
            
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            this._report.Modalidade = args.Modalidade;
            this._report.Status = args.Status;
            
            IList<LicitacaoModel> lista = _query.ListarLicitacaos(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the report does not implement IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
