/*
 * Prints the advance-payment report with a period subtitle built from DataInicio and DataFim,
 * which must be set before Print is called.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;
using System;
using System.Drawing.Printing;
using System.IO;

namespace Pridemex.PortalTransparencia.Report.Report
{
    /// <summary>
    /// Document reporting.
    /// </summary>
    public class AdiantamentoReport : BaseReport<rptAdiantamento>, IAdiantamentoReport
    {
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }

        public override Stream Print(object source, EnumExportFormat format)
        {
            var sub = "PERÍODO: {0} ATÉ {1}";

            // ToShortDateString follows the current culture, so the subtitle's date format changes
            // with the thread culture.
            sub = string.Format(sub, DataInicio.ToShortDateString(), DataFim.ToShortDateString());

            AddParameter("pSubtitulo", sub);

            return base.Print(source, format);
        }
    }
}
