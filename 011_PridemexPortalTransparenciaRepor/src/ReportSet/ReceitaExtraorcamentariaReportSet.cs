/*
 * Produces the Extraorcamentaria revenue report as a stream. The fiscal year, entity, Movimentacao
 * and date range are set on the injected report, the revenue query lists the matching rows, and
 * the report prints them in the requested format.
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
    public class ReceitaExtraorcamentariaReportSet : IReceitaExtraorcamentariaReportSet
    {
        private IReceitaExtraorcamentariaReport _report;
        private IReceitaReportQuery _query;

        public ReceitaExtraorcamentariaReportSet(IReceitaExtraorcamentariaReport rptReceitaExtraorcamentariaPaga, IReceitaReportQuery query)
        {
            this._report = rptReceitaExtraorcamentariaPaga;
            this._query = query;
        }

        /// <summary>
        /// The report fields are assigned before the query, so they remain on the instance even
        /// when HasNotItems finds nothing and the caller gets null.
        /// </summary>
        public Stream ObterRelReceitaExtraorcamentaria(ReceitaReportArgs args)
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
