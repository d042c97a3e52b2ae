/*
 * Produces the base salary payroll report by role as a stream. The year, month and
 * CodigoCargoFuncao go onto the injected report, the query lists payroll rows for the arguments,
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
    public class FolhaPagamentoCargoFuncaoSalarioBaseReportSet : IFolhaPagamentoCargoFuncaoSalarioBaseReportSet
    {
        private IFolhaPagamentoCargoFuncaoSalarioBaseReport _report;
        private IFolhaPagamentoCargoFuncaoReportQuery _query;

        public FolhaPagamentoCargoFuncaoSalarioBaseReportSet(IFolhaPagamentoCargoFuncaoSalarioBaseReport rptFolhaPagamentoCargoFuncaoSalarioBasePaga, IFolhaPagamentoCargoFuncaoReportQuery query)
        {
            this._report = rptFolhaPagamentoCargoFuncaoSalarioBasePaga;
            this._query = query;
        }

        /// <summary>
        /// The report fields are assigned before the query, so they persist on the report even when
        /// HasNotItems finds no rows and null is returned.
        /// </summary>
        public Stream ObterRelFolhaPagamentoCargoFuncaoSalarioBase(FolhaPagamentoCargoFuncaoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoCargoFuncao = args.CodigoCargoFuncao;
            
            IList<FolhaPagamentoCargoFuncaoModel> lista = _query.ListarFolhaPagamentoCargoFuncaos(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the report does not implement
            // that interface.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
