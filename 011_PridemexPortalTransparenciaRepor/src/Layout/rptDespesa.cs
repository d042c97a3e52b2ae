using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// Expenses (DespesaModel): title from the report, one line per commitment, settlement or payment, total at the foot.
    /// </summary>
    public class rptDespesa : XtraReport
    {
        public rptDespesa()
        {
            ReportLayout.Header(this, null, "pTitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Empenho", "Empenho", 60),
                new LayoutColumn("Data", "Data", 55, "{0:dd/MM/yyyy}"),
                new LayoutColumn("CPF/CNPJ", "CpfCnpj", 85),
                new LayoutColumn("Credor/Fornecedor", "CredorFornecedor", 150),
                new LayoutColumn("Descrição", "Descricao", 150),
                new LayoutColumn("Mod.", "ModLic", 35),
                new LayoutColumn("Licitação", "Licitacao", 45),
                new LayoutColumn("Valor", "Valor", 70, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
