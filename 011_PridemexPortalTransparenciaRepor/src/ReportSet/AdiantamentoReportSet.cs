/*
 * Produces the advance report as a stream. The date range from the arguments is copied onto the
 * injected report object, the query lists the matching rows, and the report prints them in the
 * format the arguments ask for.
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
    public class AdiantamentoReportSet : IAdiantamentoReportSet
    {
        private IAdiantamentoReport _report;
        private IDiariaViagemAdiantamentoReportQuery _query;

        public AdiantamentoReportSet(IAdiantamentoReport rptAdiantamentoPaga, IDiariaViagemAdiantamentoReportQuery query)
        {
            this._report = rptAdiantamentoPaga;
            this._query = query;
        }

        /// <summary>
        /// Returns null rather than an empty report when HasNotItems finds no rows. The dates set
        /// first stay on the report instance either way.
        /// </summary>
        public Stream ObterRelAdiantamento(DiariaViagemAdiantamentoReportArgs args)
        {
            
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            
            IList<DiariaViagemAdiantamentoModel> lista = _query.ListarDiariaViagemAdiantamentos(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast to IReporting throws InvalidCastException if the injected report does not
            // implement that interface.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
