/*
 * Produces the salary payroll report by role as a stream. The year, month and CodigoCargoFuncao go
 * onto the injected report, the query lists matching payroll rows, and the report prints them in
 * the format the arguments request.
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
    public class FolhaPagamentoCargoFuncaoSalarioReportSet : IFolhaPagamentoCargoFuncaoSalarioReportSet
    {
        private IFolhaPagamentoCargoFuncaoSalarioReport _report;
        private IFolhaPagamentoCargoFuncaoReportQuery _query;

        public FolhaPagamentoCargoFuncaoSalarioReportSet(IFolhaPagamentoCargoFuncaoSalarioReport rptFolhaPagamentoCargoFuncaoSalarioPaga, IFolhaPagamentoCargoFuncaoReportQuery query)
        {
            this._report = rptFolhaPagamentoCargoFuncaoSalarioPaga;
            this._query = query;
        }

        /// <summary>
        /// The fields are assigned before querying, so they remain on the report instance when
        /// HasNotItems finds no rows and null is returned to the caller.
        /// </summary>
        public Stream ObterRelFolhaPagamentoCargoFuncaoSalario(FolhaPagamentoCargoFuncaoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoCargoFuncao = args.CodigoCargoFuncao;
            
            IList<FolhaPagamentoCargoFuncaoModel> lista = _query.ListarFolhaPagamentoCargoFuncaos(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the report does not implement IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
