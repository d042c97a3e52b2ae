using DevExpress.XtraReports.UI;
using Pridemex.PortalTransparencia.Report;

namespace PortalTransparencia
{
    /// <summary>
    /// User audit log (AuditoriaModel): the user and period, then one line per log entry with their count.
    /// </summary>
    public class rptAuditoria : XtraReport
    {
        public rptAuditoria()
        {
            ReportLayout.Header(this, "AUDITORIA", "pSubtitulo");
            ReportLayout.Form(this,
                "Usuário*", "NomUsuario", null,
                "De", "DataInicial", "{0:dd/MM/yyyy}",
                "Até", "DataFinal", "{0:dd/MM/yyyy}");
            ReportLayout.List(this, "Log",
                new LayoutColumn("Data", "DatLog", 95, "{0:dd/MM/yyyy HH:mm:ss}"),
                new LayoutColumn("Tabela", "NomTabela", 100),
                new LayoutColumn("Evento", "DesEvento", 80, null, SummaryFunc.Count),
                new LayoutColumn("Registro", "IdRegistro", 55),
                new LayoutColumn("Descrição", "DesLog", 320));
        }
    }
}
