public partial class Default
{
    protected global::System.Web.UI.WebControls.Label Desc_BemVindo;

    protected global::System.Web.UI.WebControls.Login Login1;

    protected global::System.Web.UI.WebControls.Panel uppAlterarSenha;

    protected global::System.Web.UI.WebControls.TextBox txtSenha;

    protected global::System.Web.UI.WebControls.TextBox txtConfirmaSenha;

    protected global::System.Web.UI.WebControls.Label lblMsgErro;
}
