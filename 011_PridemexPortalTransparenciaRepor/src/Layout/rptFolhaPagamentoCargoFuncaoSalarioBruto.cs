using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Payroll by position (FolhaPagamentoCargoFuncaoModel), gross salary only: one line per position with its headcount, totals at the foot.
    /// </summary>
    public class rptFolhaPagamentoCargoFuncaoSalarioBruto : XtraReport
    {
        public rptFolhaPagamentoCargoFuncaoSalarioBruto()
        {
            ReportLayout.Header(this, "FOLHA DE PAGAMENTO POR CARGO/FUNÇÃO", "pSubtitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Código", "CodigoCargoFuncao", 50),
                new LayoutColumn("Cargo/Função", "NomeCargoFuncao", 420),
                new LayoutColumn("Servidores", "Quantidade", 80, "{0:n0}", SummaryFunc.Sum),
                new LayoutColumn("Salário Bruto", "ValorBruto", 100, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
