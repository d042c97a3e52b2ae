public partial class PrincipalHollerith
{
    protected global::System.Web.UI.WebControls.DropDownList drpComp;

    protected global::System.Web.UI.WebControls.ImageButton btnGerar;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;

    protected global::DevExpress.Web.ASPxLoadingPanel.ASPxLoadingPanel LoadingPanel;
}
