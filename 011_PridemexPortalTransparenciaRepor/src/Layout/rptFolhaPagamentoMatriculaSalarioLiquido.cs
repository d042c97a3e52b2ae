using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Payroll of the employees by registration (FolhaPagamentoModel), net salary only: one line per employee, total at the foot.
    /// </summary>
    public class rptFolhaPagamentoMatriculaSalarioLiquido : XtraReport
    {
        public rptFolhaPagamentoMatriculaSalarioLiquido()
        {
            ReportLayout.Header(this, "FOLHA DE PAGAMENTO", "pSubtitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Matrícula", "CodigoServidor", 50),
                new LayoutColumn("Nome", "NomeServidor", 190),
                new LayoutColumn("Admissão", "DataAdmissao", 60, "{0:dd/MM/yyyy}"),
                new LayoutColumn("Departamento", "DescricaoDepartamento", 130),
                new LayoutColumn("Cargo/Função", "NomeCargoFuncao", 130),
                new LayoutColumn("Salário Líquido", "ValorLiquido", 90, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
