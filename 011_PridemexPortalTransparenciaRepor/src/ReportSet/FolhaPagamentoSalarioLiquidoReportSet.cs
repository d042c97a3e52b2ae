/*
 * Produces the net salary payroll report as a stream. The year, month, CodigoEstrutAdm,
 * CodigoServidor and structure description go onto the injected report, the payroll query lists
 * rows for the arguments, and the report prints them in the format requested.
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
    public class FolhaPagamentoSalarioLiquidoReportSet : IFolhaPagamentoSalarioLiquidoReportSet
    {
        private IFolhaPagamentoSalarioLiquidoReport _report;
        private IFolhaPagamentoReportQuery _query;

        public FolhaPagamentoSalarioLiquidoReportSet(IFolhaPagamentoSalarioLiquidoReport rptFolhaPagamentoSalarioLiquidoPaga, IFolhaPagamentoReportQuery query)
        {
            this._report = rptFolhaPagamentoSalarioLiquidoPaga;
            this._query = query;
        }

        /// <summary>
        /// The report is configured before querying, so its values persist even when HasNotItems
        /// reports no rows and null is returned instead of a stream.
        /// </summary>
        public Stream ObterRelFolhaPagamentoSalarioLiquido(FolhaPagamentoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoEstrutAdm = args.CodigoEstrutAdm;
            this._report.CodigoServidor = args.CodigoServidor;
            this._report.DescricaoEstrutAdm = args.DescricaoEstrutAdm;
            
            IList<FolhaPagamentoModel> lista = _query.ListarFolhaPagamentos(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the injected report does not implement
            // IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
