/*
 * Puts a title and a date-range subtitle into the "pTitulo" and "pSubtitulo" parameters, both
 * worked out from its properties. It then hands the source and format to the base print for the
 * rptDiariaViagem layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class DiariaViagemReport : BaseReport<rptDiariaViagem>, IDiariaViagemReport
    {
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public Entities.EnumDiariaViagemAdiantamento Tipo { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {
            // Only EnumDiariaViagemAdiantamento.Diaria gives "DIÁRIAS". Every other value,
            // including the enum's default when Tipo was never set, falls through to "VIAGENS".
            string titulo = Tipo == Entities.EnumDiariaViagemAdiantamento.Diaria ? "DIÁRIAS" : "VIAGENS";
            AddParameter("pTitulo", titulo);
            string subtitulo = "PERÍODO: {0} ATÉ {1}";
            subtitulo = String.Format(subtitulo, DataInicio.ToShortDateString(), DataFim.ToShortDateString());
            AddParameter("pSubtitulo", subtitulo);
            return base.Print(source, format);
        }

    }
}
