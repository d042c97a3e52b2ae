using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// Extra-budgetary revenue (ReceitaModel, the fields of ReceitaExtraorcamentariaModel): title from the report, one line per account, total collected at the foot.
    /// </summary>
    public class rptReceitaExtraorcamentaria : XtraReport
    {
        public rptReceitaExtraorcamentaria()
        {
            ReportLayout.Header(this, null, "pTitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Ficha", "Ficha", 50),
                new LayoutColumn("Código", "Codigo", 90),
                new LayoutColumn("Descrição", "Descricao", 420),
                new LayoutColumn("Arrecadado", "ValorArrecadado", 90, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
