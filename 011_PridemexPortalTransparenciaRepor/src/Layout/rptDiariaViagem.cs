using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace Pridemex.Folha.Report.Layout
{
    /// <summary>
    /// Per diems or travel (DiariaViagemAdiantamentoModel): title and period from the report, one line per item, amounts totalled.
    /// </summary>
    public class rptDiariaViagem : XtraReport
    {
        public rptDiariaViagem()
        {
            ReportLayout.Header(this, null, "pTitulo", "pSubtitulo");
            ReportLayout.Table(this,
                new LayoutColumn("Empenho", "CodigoEmpenho", 50),
                new LayoutColumn("Emissão", "DataEmissao", 60, "{0:dd/MM/yyyy}"),
                new LayoutColumn("CPF/CNPJ", "CpfCnpj", 85),
                new LayoutColumn("Responsável", "NomeResponsavel", 150),
                new LayoutColumn("Motivo", "MotivoViagem", 150),
                new LayoutColumn("Período", "Periodo", 75),
                new LayoutColumn("Valor", "ValorUtilizado", 80, "{0:n2}", SummaryFunc.Sum));
        }
    }
}
