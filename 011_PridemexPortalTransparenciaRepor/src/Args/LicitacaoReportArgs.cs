/*
 * Carries the Licitacao report filters on a ReportArgs subclass: a DataInicial to DataFinal range,
 * an EnumModalidade, an EnumStatusLicitacao status and a CodigoFornecedor.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Licitações
    /// </summary>
    public class LicitacaoReportArgs : ReportArgs
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public EnumModalidade Modalidade { get; set; }
        public int CodigoFornecedor { get; set; }
        public EnumStatusLicitacao Status { get; set; }
    }
}
