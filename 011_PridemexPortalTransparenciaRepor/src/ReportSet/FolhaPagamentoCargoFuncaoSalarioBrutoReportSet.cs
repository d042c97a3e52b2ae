/*
 * Produces the gross salary payroll report by role as a stream. The year, month and
 * CodigoCargoFuncao are copied onto the injected report, the role payroll query lists the rows,
 * and the report prints them in the format the arguments name.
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
    public class FolhaPagamentoCargoFuncaoSalarioBrutoReportSet : IFolhaPagamentoCargoFuncaoSalarioBrutoReportSet
    {
        private IFolhaPagamentoCargoFuncaoSalarioBrutoReport _report;
        private IFolhaPagamentoCargoFuncaoReportQuery _query;

        public FolhaPagamentoCargoFuncaoSalarioBrutoReportSet(IFolhaPagamentoCargoFuncaoSalarioBrutoReport rptFolhaPagamentoCargoFuncaoSalarioBrutoPaga, IFolhaPagamentoCargoFuncaoReportQuery query)
        {
            this._report = rptFolhaPagamentoCargoFuncaoSalarioBrutoPaga;
            this._query = query;
        }

        /// <summary>
        /// The values are written to the report before querying, so they stay on the report
        /// instance even when HasNotItems finds nothing and null comes back.
        /// </summary>
        public Stream ObterRelFolhaPagamentoCargoFuncaoSalarioBruto(FolhaPagamentoCargoFuncaoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoCargoFuncao = args.CodigoCargoFuncao;
            
            IList<FolhaPagamentoCargoFuncaoModel> lista = _query.ListarFolhaPagamentoCargoFuncaos(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the injected report does not implement
            // IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
