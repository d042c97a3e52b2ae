public partial class PrincipalRendimentos
{
    protected global::System.Web.UI.WebControls.DropDownList ddlReferencias;

    protected global::System.Web.UI.WebControls.ImageButton btnGerar;

    protected global::DevExpress.Web.ASPxLoadingPanel.ASPxLoadingPanel LoadingPanel;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;

    protected global::System.Web.UI.WebControls.Label lblMsgSucesso;

    protected global::System.Web.UI.WebControls.Label lblMsgErro;
}
