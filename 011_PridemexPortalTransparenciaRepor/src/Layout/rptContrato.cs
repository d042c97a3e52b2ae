/*
 * Builds the contracts listing in its constructor: ReportLayout adds the margins, the fixed title
 * with the pSubtitulo line, and a table bound by field name to each row.
 */
using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Contracts (ContratoModel): one line per signature, total value at the foot.
    /// </summary>
    public class rptContrato : XtraReport
    {
        public rptContrato()
        {
            ReportLayout.Header(this, "CONTRATOS", "pSubtitulo");
            // The widths sum to the 650 page width; Valor Total alone is summed, with "TOTAL"
            // printed under Ano.
            ReportLayout.Table(this,
                new LayoutColumn("Ano", "Ano", 40),
                new LayoutColumn("Número", "Numero", 50),
                new LayoutColumn("Assinatura", "DataAssinatura", 70, "{0:dd/MM/yyyy}"),
                new LayoutColumn("Fornecedor", "NomeFornecedor", 330),
                new LayoutColumn("Vencimento", "DataVencimento", 70, "{0:dd/MM/yyyy}"),
                new LayoutColumn("Valor Total", "ValorTotal", 90, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
