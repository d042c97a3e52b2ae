/*
 * Formats the department description and the month/year period into the "pSubtitulo" parameter.
 * The base class then prints the source using the rptFolhaPagamentoMatriculaSalarioBruto layout.
 */
using System;
using System.Windows.Forms;
using Pridemex.Foundation.Report;
using Pridemex.Folha.Report.Layout;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Report.Report
{
    public class FolhaPagamentoMatriculaSalarioBrutoReport : BaseReport<rptFolhaPagamentoMatriculaSalarioBruto>, IFolhaPagamentoMatriculaSalarioBrutoReport
    {
        public int Ano { get; set; }
        public int Mes { get; set; }
        public int CodigoEstrutAdm { get; set; }
        public string DescricaoEstrutAdm { get; set; }
        public int CodigoServidor { get; set; }

        public Entities.EnumTipoExibicaoSalario TipoExibicaoSalario { get; set; }

        public override System.IO.Stream Print(object source, EnumExportFormat format)
        {
            string subtitulo = "DEPARTAMENTO: {0} - PERÍODO: {1}/{2}";
            // Every value is read at call time, so the properties must hold their final values
            // before Print is called. A month of 10 stays "10", a month of 2 becomes "02", and a
            // null description leaves the department part blank.
            subtitulo = String.Format(subtitulo, DescricaoEstrutAdm, Mes.ToString().PadLeft(2, '0'), Ano);
            AddParameter("pSubtitulo", subtitulo);
            return base.Print(source, format);
        }

    }
}
