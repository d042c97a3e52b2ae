/*
 * Builds the employee payroll listing in its constructor through ReportLayout: margins, a header
 * with the fixed title and the pSubtitulo line, then eight columns bound by field name.
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Payroll by employee (FolhaPagamentoModel), every salary value: one line per employee, totals at the foot.
    /// </summary>
    public class rptFolhaPagamento : XtraReport
    {
        public rptFolhaPagamento()
        {
            // The header is 45 units high: 20 for the title, 20 for the subtitle line and 5 of
            // padding.
            ReportLayout.Header(this, "FOLHA DE PAGAMENTO", "pSubtitulo");
            // Widths sum to 650; the three salary columns are right-aligned and summed, with
            // "TOTAL" under Matrícula.
            ReportLayout.Table(this,
                new LayoutColumn("Matrícula", "CodigoServidor", 45),
                new LayoutColumn("Nome", "NomeServidor", 140),
                new LayoutColumn("Admissão", "DataAdmissao", 55, "{0:dd/MM/yyyy}"),
                new LayoutColumn("Departamento", "DescricaoDepartamento", 100),
                new LayoutColumn("Cargo/Função", "NomeCargoFuncao", 90),
                new LayoutColumn("Salário Base", "ValorBase", 70, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Salário Bruto", "ValorBruto", 70, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Salário Líquido", "ValorLiquido", 80, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
