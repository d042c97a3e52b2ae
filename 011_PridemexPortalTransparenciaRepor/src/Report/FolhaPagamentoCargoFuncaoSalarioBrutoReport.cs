/*
 * Turns the Mes and Ano properties into a period subtitle, registers it as "pSubtitulo", and then
 * lets the base class print the source through the rptFolhaPagamentoCargoFuncaoSalarioBruto
 * layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class FolhaPagamentoCargoFuncaoSalarioBrutoReport : BaseReport<rptFolhaPagamentoCargoFuncaoSalarioBruto>, IFolhaPagamentoCargoFuncaoSalarioBrutoReport
    {
        public int Ano { get; set; }
        public int Mes { get; set; }
        public int CodigoCargoFuncao { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {
            string subtitulo = "PERÍODO: {0}/{1}";
            // The month is left-padded with '0' to width two, so 7 becomes "07" and 11 is left as
            // it is. Mes 7 with Ano 2021 gives "PERÍODO: 07/2021".
            subtitulo = String.Format(subtitulo, Mes.ToString().PadLeft(2, '0'), Ano);
            AddParameter("pSubtitulo", subtitulo);
            return base.Print(source, format);
        }

    }
}
