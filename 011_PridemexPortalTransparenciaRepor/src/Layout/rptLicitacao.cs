/*
 * Lays out the tender report: a fixed heading and a four-column table, with the rows counted at
 * the foot.
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Tenders (LicitacaoModel): one line per tender, their count at the foot.
    /// </summary>
    public class rptLicitacao : XtraReport
    {
        public rptLicitacao()
        {
            ReportLayout.Header(this, "LICITAÇÕES", "pSubtitulo");
            // The count sits under Modalidade with a null format, since a count needs no money
            // pattern. Widths total 650 (70+170+340+70).
            ReportLayout.Table(this,
                new LayoutColumn("Licitação", "LicitacaoAno", 70),
                new LayoutColumn("Modalidade", "DescricaoModalidade", 170, null, SummaryFunc.Count),
                new LayoutColumn("Objeto", "Objeto", 340),
                new LayoutColumn("Abertura", "DataAbertura", 70, "{0:dd/MM/yyyy}"));
        }
    }
}
