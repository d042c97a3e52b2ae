namespace PRIDEMEX.Relatorios
{

    public partial class wucRelatorio
    {
        protected global::DevExpress.XtraReports.Web.ReportToolbar ReportToolbar1;

        protected global::DevExpress.XtraReports.Web.ReportViewer repView;
    }
}
