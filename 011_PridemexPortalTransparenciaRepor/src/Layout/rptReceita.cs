using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// Budget revenue (ReceitaModel): title from the report, one line per revenue account, totals at the foot.
    /// </summary>
    public class rptReceita : XtraReport
    {
        public rptReceita()
        {
            ReportLayout.Header(this, null, "pTitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Ficha", "Ficha", 50),
                new LayoutColumn("Código", "Codigo", 90),
                new LayoutColumn("Descrição", "Descricao", 240),
                new LayoutColumn("Orçado", "ValorOrcado", 90, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Lançado", "ValorLancado", 90, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Arrecadado", "ValorArrecadado", 90, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
