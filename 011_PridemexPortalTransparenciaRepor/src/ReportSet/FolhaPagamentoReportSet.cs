/*
 * Produces the payroll report as a stream. The year, month, CodigoEstrutAdm, CodigoServidor and
 * structure description go onto the injected report, the query lists payroll rows, and the report
 * prints them in the requested format.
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
    public class FolhaPagamentoReportSet : IFolhaPagamentoReportSet
    {
        private IFolhaPagamentoReport _report;
        private IFolhaPagamentoReportQuery _query;

        public FolhaPagamentoReportSet(IFolhaPagamentoReport rptFolhaPagamentoPaga, IFolhaPagamentoReportQuery query)
        {
            this._report = rptFolhaPagamentoPaga;
            this._query = query;
        }

        /// <summary>
        /// Fields are assigned before querying, so they stay on the report when HasNotItems finds
        /// no rows and null is returned to the caller.
        /// </summary>
        public Stream ObterRelFolhaPagamento(FolhaPagamentoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoEstrutAdm = args.CodigoEstrutAdm;
            this._report.CodigoServidor = args.CodigoServidor;
            this._report.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
            
            IList<FolhaPagamentoModel> lista = _query.ListarFolhaPagamentos(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the report does not implement
            // it.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
