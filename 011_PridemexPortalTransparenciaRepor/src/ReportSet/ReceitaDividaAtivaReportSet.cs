/*
 * Produces the DividaAtiva revenue report as a stream. The fiscal year, entity, Movimentacao and
 * date range are copied onto the injected report, the revenue query lists the rows, and the report
 * prints them in the format the arguments name.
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
    public class ReceitaDividaAtivaReportSet : IReceitaDividaAtivaReportSet
    {
        private IReceitaDividaAtivaReport _report;
        private IReceitaReportQuery _query;

        public ReceitaDividaAtivaReportSet(IReceitaDividaAtivaReport rptReceitaDividaAtivaPaga, IReceitaReportQuery query)
        {
            this._report = rptReceitaDividaAtivaPaga;
            this._query = query;
        }

        /// <summary>
        /// All five values are written before querying, so they stay on the report when HasNotItems
        /// finds no rows and null is returned.
        /// </summary>
        public Stream ObterRelReceitaDividaAtiva(ReceitaReportArgs args)
        {
            this._report.Exercicio = args.Exercicio;
            this._report.Entidade = args.Entidade;
            this._report.Movimentacao = args.Movimentacao;
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            
            IList<ReceitaModel> lista = _query.ListarReceitas(args);
            if (lista.HasNotItems())
                return null;
            
            // The cast throws InvalidCastException if the report does not implement IReporting.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
