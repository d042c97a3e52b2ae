/*
 * Produces the net salary payroll report by role as a stream. The year, month and
 * CodigoCargoFuncao are set on the injected report, the role payroll query lists the rows for the
 * arguments, and the report prints them in the requested format.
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
    public class FolhaPagamentoCargoFuncaoSalarioLiquidoReportSet : IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet
    {
        private IFolhaPagamentoCargoFuncaoSalarioLiquidoReport _report;
        private IFolhaPagamentoCargoFuncaoReportQuery _query;

        public FolhaPagamentoCargoFuncaoSalarioLiquidoReportSet(IFolhaPagamentoCargoFuncaoSalarioLiquidoReport rptFolhaPagamentoCargoFuncaoSalarioLiquidoPaga, IFolhaPagamentoCargoFuncaoReportQuery query)
        {
            this._report = rptFolhaPagamentoCargoFuncaoSalarioLiquidoPaga;
            this._query = query;
        }

        /// <summary>
        /// The report is configured before the query runs, so its year, month and role values
        /// persist even when HasNotItems finds no rows and the method returns null.
        /// </summary>
        public Stream ObterRelFolhaPagamentoCargoFuncaoSalarioLiquido(FolhaPagamentoCargoFuncaoReportArgs args)
        {
            this._report.Ano = args.Ano;
            this._report.Mes = args.Mes;
            this._report.CodigoCargoFuncao = args.CodigoCargoFuncao;
            
            IList<FolhaPagamentoCargoFuncaoModel> lista = _query.ListarFolhaPagamentoCargoFuncaos(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the report does not implement
            // it.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
