/*
 * Produces the tax credit revenue report as a stream. The fiscal year, entity, Movimentacao and
 * date range go onto the injected report, the revenue query lists rows for the arguments, and the
 * report prints them in the requested format.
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
    public class ReceitaCreditoTributarioReportSet : IReceitaCreditoTributarioReportSet
    {
        private IReceitaCreditoTributarioReport _report;
        private IReceitaReportQuery _query;

        public ReceitaCreditoTributarioReportSet(IReceitaCreditoTributarioReport rptReceitaCreditoTributarioPaga, IReceitaReportQuery query)
        {
            this._report = rptReceitaCreditoTributarioPaga;
            this._query = query;
        }

        /// <summary>
        /// The report is configured before the query, so its values persist even when HasNotItems
        /// finds nothing and the method returns null.
        /// </summary>
        public Stream ObterRelReceitaCreditoTributario(ReceitaReportArgs args)
        {
            this._report.Exercicio = args.Exercicio;
            this._report.Entidade = args.Entidade;
            this._report.Movimentacao = args.Movimentacao;
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            
            IList<ReceitaModel> lista = _query.ListarReceitas(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the injected report does not
            // implement it.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
