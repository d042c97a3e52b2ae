/*
 * Produces the contract report as a stream. It copies the date range, contract type, supplier code
 * and type description onto the injected report, lists the matching contracts through the query,
 * and prints them in the requested format.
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
    public class ContratoReportSet : IContratoReportSet
    {
        private IContratoReport _report;
        private IContratoReportQuery _query;

        public ContratoReportSet(IContratoReport rptContratoPaga, IContratoReportQuery query)
        {
            this._report = rptContratoPaga;
            this._query = query;
        }

        /// <summary>
        /// The report fields are written before the query runs, so a call that returns null for an
        /// empty list still leaves these values on the shared report.
        /// </summary>
        public Stream ObterRelContrato(ContratoReportArgs args)
        {
            
            this._report.DataInicio = args.DataInicial;
            this._report.DataFim = args.DataFinal;
            this._report.TipoContrato = args.TipoContrato;
            this._report.CodigoFornecedor = args.CodigoFornecedor;
            this._report.DescricaoTipoContrato = args.DescricaoTipoContrato;
            
            IList<ContratoModel> lista = _query.ListarContratos(args);
            if (lista.HasNotItems())
                return null;
            
            // Casting to IReporting throws InvalidCastException if the injected report does not
            // implement it.
            Stream reportStream = ((IReporting)this._report).Print(lista, args.Format);
            return reportStream;
        }
    }

}
