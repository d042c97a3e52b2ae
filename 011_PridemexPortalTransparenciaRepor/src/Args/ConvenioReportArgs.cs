/*
 * Carries the Convenio report filters on a ReportArgs subclass, adding an Exercicio value to the
 * same date range, type code, type description and CodigoFornecedor shape used by
 * ContratoReportArgs.
 */
using System;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Convenios
    /// </summary>
    public class ConvenioReportArgs : ReportArgs
    {
        public int Exercicio { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int TipoConvenio { get; set; }
        public string DescricaoTipoConvenio { get; set; }
        public int CodigoFornecedor { get; set; }
    }
}
