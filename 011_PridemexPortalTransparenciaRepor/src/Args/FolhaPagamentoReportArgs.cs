using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Folha de Pagamento
    /// </summary>
    public class FolhaPagamentoReportArgs : ReportArgs
    {
        /// <summary>
        /// Year and month pick the payroll period. The administrative structure code narrows the
        /// result, and its description goes into the header.
        /// </summary>
        public int Ano { get; set; }
        public int Mes { get; set; }
        public int CodigoEstrutAdm { get; set; }
        public string DescricaoEstrutAdm { get; set; }
        public int CodigoServidor { get; set; }
        /// <summary>
        /// Chooses which salary figure, base, net or gross, is shown in the report.
        /// </summary>
        public EnumTipoExibicaoSalario TipoExibicaoSalario { get; set; }
    }
}
