/*
 * Produces the base salary payroll report as a stream. The year, month, CodigoEstrutAdm,
 * CodigoServidor and structure description are copied onto the injected report, the payroll query
 * lists the rows, and the report prints them in the format the arguments name.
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
    public class FolhaPagamentoSalarioBaseReportSet : IFolhaPagamentoSalarioBaseReportSet
    {
        private IFolhaPagamentoSalarioBaseReport _report;
        private IFolhaPagamentoReportQuery _query;

        public FolhaPagamentoSalarioBaseReportSet(IFolhaPagamentoSalarioBaseReport rptFolhaPagamentoSalarioBasePaga, IFolhaPagamentoReportQuery query)
        {
            this._report = rptFolhaPagamentoSalarioBasePaga;
            this._query = query;
        }

        /// <summary>
        /// The report fields are written before the query, so they persist on the report instance
        /// even when HasNotItems finds nothing and the method returns null.
        /// </summary>
        public Stream ObterRelFolhaPagamentoSalarioBase(FolhaPagamentoReportArgs args)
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
