namespace PRIDEMEX.RH.asp
{
    public partial class RelatorioDePonto
    {
        protected global::System.Web.UI.WebControls.TextBox txtPeriodoDe;

        protected global::System.Web.UI.WebControls.TextBox txtPeriodoAte;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;

        protected global::DevExpress.Web.ASPxLoadingPanel.ASPxLoadingPanel LoadingPanel;
    }
}
