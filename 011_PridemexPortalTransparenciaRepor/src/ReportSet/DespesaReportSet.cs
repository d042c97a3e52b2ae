/*
 * Produces the expense report as a stream. Eight filter values from the arguments, among them
 * entity, expense type, date range, supplier code and the Filtro and CodigoFiltro pair, are copied
 * onto the injected report before the query lists the rows it prints.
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
    public class DespesaReportSet : IDespesaReportSet
    {
        private IDespesaReport _report;
        private IDespesaReportQuery _query;

        public DespesaReportSet(IDespesaReport rptDespesaPaga, IDespesaReportQuery query)
        {
            this._report = rptDespesaPaga;
            this._query = query;
        }

        /// <summary>
        /// Every report field is set before the query runs, so the report instance keeps these
        /// values even when no rows come back and the method returns null.
        /// </summary>
        public Stream ObterRelDespesa(DespesaReportArgs args)
        {
            this._report.Entidade = args.Entidade;
            this._report.TipoDespesa = args.TipoDespesa;
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            this._report.CodigoFornecedor = args.CodigoFornecedor;
            this._report.Tipo = args.Tipo;
            this._report.Filtro = args.Filtro;
            this._report.CodigoFiltro = args.CodigoFiltro;
            
            IList<DespesaModel> lista = _query.ListarDespesas(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the report does not implement IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
