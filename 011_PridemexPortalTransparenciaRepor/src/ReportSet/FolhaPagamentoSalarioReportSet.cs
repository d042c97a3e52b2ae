/*
 * Produces the salary payroll report as a stream. The year, month, CodigoEstrutAdm, CodigoServidor
 * and structure description are copied onto the injected report, the payroll query lists the rows,
 * and the report prints them in the requested format.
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
    public class FolhaPagamentoSalarioReportSet : IFolhaPagamentoSalarioReportSet
    {
        private IFolhaPagamentoSalarioReport _report;
        private IFolhaPagamentoReportQuery _query;

        public FolhaPagamentoSalarioReportSet(IFolhaPagamentoSalarioReport rptFolhaPagamentoSalarioPaga, IFolhaPagamentoReportQuery query)
        {
            this._report = rptFolhaPagamentoSalarioPaga;
            this._query = query;
        }

        /// <summary>
        /// Fields are set before the query, so they stay on the report instance when HasNotItems
        /// finds no rows and the method returns null.
        /// </summary>
        public Stream ObterRelFolhaPagamentoSalario(FolhaPagamentoReportArgs args)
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
