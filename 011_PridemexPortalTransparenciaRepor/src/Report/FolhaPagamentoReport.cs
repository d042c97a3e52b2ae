/*
 * Puts the department description and the month/year period into one "pSubtitulo" value. It then
 * hands printing off to the base class, which uses the rptFolhaPagamento layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class FolhaPagamentoReport : BaseReport<rptFolhaPagamento>, IFolhaPagamentoReport
    {
        public int Ano { get; set; }
        public int Mes { get; set; }
        public int CodigoEstrutAdm { get; set; }
        public string DescricaoEstrutAdm { get; set; }
        public int CodigoServidor { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {
            string subtitulo = "DEPARTAMENTO: {0} - PERÍODO: {1}/{2}";
            // The parameter is registered before base.Print, so it is already set when that call
            // runs. Mes 5 with Ano 2020 gives "PERÍODO: 05/2020", and a null description prints as
            // nothing.
            subtitulo = String.Format(subtitulo, DescricaoEstrutAdm, Mes.ToString().PadLeft(2, '0'), Ano);
            AddParameter("pSubtitulo", subtitulo);
            return base.Print(source, format);
        }

    }
}
