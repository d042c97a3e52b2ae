using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Folha de Pagamento
    /// </summary>
    public class FolhaPagamentoCargoFuncaoReportArgs : ReportArgs
    {
        /// <summary>
        /// Year and month pick a single payroll period. The month is a plain int with no range
        /// check here.
        /// </summary>
        public int Ano { get; set; }
        public int Mes { get; set; }
        public int CodigoCargoFuncao { get; set; }
    }
}
