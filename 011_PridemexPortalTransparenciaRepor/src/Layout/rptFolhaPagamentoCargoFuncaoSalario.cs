using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Payroll by position (FolhaPagamentoCargoFuncaoModel), every salary value: one line per position with its headcount, totals at the foot.
    /// </summary>
    public class rptFolhaPagamentoCargoFuncaoSalario : XtraReport
    {
        public rptFolhaPagamentoCargoFuncaoSalario()
        {
            ReportLayout.Header(this, "FOLHA DE PAGAMENTO POR CARGO/FUNÇÃO", "pSubtitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Código", "CodigoCargoFuncao", 50),
                new LayoutColumn("Cargo/Função", "NomeCargoFuncao", 260),
                new LayoutColumn("Servidores", "Quantidade", 70, "{0:n0}", SummaryFunc.Sum),
                new LayoutColumn("Salário Base", "ValorBase", 90, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Salário Bruto", "ValorBruto", 90, "{0:n2}", SummaryFunc.Sum),
                new LayoutColumn("Salário Líquido", "ValorLiquido", 90, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
