using System;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Report.Args
{
    /// <summary>
    /// Classe de relatorio de filtros de Diaria, Viagem ou Adiantamento
    /// </summary>
    public class DiariaViagemAdiantamentoReportArgs : ReportArgs
    {
        /// <summary>
        /// Non-nullable date bounds. Callers must fill both in, or the range starts at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        /// <summary>
        /// Decides whether daily allowances, trips or advances are listed. The advance status
        /// filter only has meaning for advances.
        /// </summary>
        public EnumDiariaViagemAdiantamento Tipo { get; set; }
        public EnumStatusAdiantamento StatusAdiantamento { get; set; }
        public int CodigoFornecedor { get; set; }
    }
}
