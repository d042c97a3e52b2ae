/*
 * Produces the agreement report as a stream. The fiscal year, agreement type, supplier code and
 * type description go onto the injected report, the query lists matching agreements, and the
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
    public class ConvenioReportSet : IConvenioReportSet
    {
        private IConvenioReport _report;
        private IConvenioReportQuery _query;

        public ConvenioReportSet(IConvenioReport rptConvenioPaga, IConvenioReportQuery query)
        {
            this._report = rptConvenioPaga;
            this._query = query;
        }

        public Stream ObterRelConvenio(ConvenioReportArgs args)
        {
            this._report.Exercicio = args.Exercicio;
            this._report.TipoConvenio = args.TipoConvenio;
            this._report.CodigoFornecedor = args.CodigoFornecedor;
            this._report.DescricaoTipoConvenio = args.DescricaoTipoConvenio;
            
            // When HasNotItems finds no rows the caller gets null, not a stream, and must handle
            // that case. The header values set above stay on the report.
            IList<ConvenioModel> lista = _query.ListarConvenios(args);
            if (lista.HasNotItems())
                return null;
            
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
