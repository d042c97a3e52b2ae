/*
 * Produces the daily travel allowance report as a stream. It uses the query that lists
 * DiariaViagemAdiantamentoModel rows, passes the date range and Tipo to the injected report, and
 * prints the rows in the requested format.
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
    public class DiariaViagemReportSet : IDiariaViagemReportSet
    {
        private IDiariaViagemReport _report;
        private IDiariaViagemAdiantamentoReportQuery _query;

        public DiariaViagemReportSet(IDiariaViagemReport rptDiariaViagemPaga, IDiariaViagemAdiantamentoReportQuery query)
        {
            this._report = rptDiariaViagemPaga;
            this._query = query;
        }

        /// <summary>
        /// Null is returned when HasNotItems finds no rows. The date range and Tipo assigned first
        /// still remain on the report instance.
        /// </summary>
        public Stream ObterRelDiariaViagem(DiariaViagemAdiantamentoReportArgs args)
        {
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            this._report.Tipo = args.Tipo;
            
            IList<DiariaViagemAdiantamentoModel> lista = _query.ListarDiariaViagemAdiantamentos(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the injected report does not
            // implement it.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
