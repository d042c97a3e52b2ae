/*
 * Builds the advances listing in its constructor through ReportLayout, with a subtitle filled from
 * the pSubtitulo parameter.
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Advances (DiariaViagemAdiantamentoModel): one line per advance, amounts used and returned totalled.
    /// </summary>
    public class rptAdiantamento : XtraReport
    {
        public rptAdiantamento()
        {
            ReportLayout.Header(this, "ADIANTAMENTOS", "pSubtitulo");
            // Widths sum to 650, the full ReportLayout width; the two "{0:n2}" columns print
            // right-aligned, and the footer shows "TOTAL" under Exercício because that first
            // column has no Summary.
            ReportLayout.Table(this,
                new LayoutColumn("Exercício", "Exercicio", 45),
                new LayoutColumn("Empenho", "CodigoEmpenho", 50),
                new LayoutColumn("Emissão", "DataEmissao", 60, "{0:dd/MM/yyyy}"),
                new LayoutColumn("CPF/CNPJ", "CpfCnpj", 90),
                new LayoutColumn("Responsável", "NomeResponsavel", 165),
                new LayoutColumn("Período", "Periodo", 80),
                new LayoutColumn("Valor Utilizado", "ValorUtilizado", 80, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Valor Devolvido", "ValorDevolvido", 80, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
