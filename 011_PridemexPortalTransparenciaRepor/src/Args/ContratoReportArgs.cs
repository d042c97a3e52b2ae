/*
 * Carries the filters for the Contrato report as settable properties on a ReportArgs subclass: a
 * DataInicial to DataFinal range, a TipoContrato code with its DescricaoTipoContrato text, and a
 * CodigoFornecedor.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Contratos
    /// </summary>
    public class ContratoReportArgs : ReportArgs
    {   
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int TipoContrato { get; set; }
        public string DescricaoTipoContrato { get; set; }
        public int CodigoFornecedor { get; set; }
    }
}
