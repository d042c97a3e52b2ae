public partial class Cadastro_cadastrousuario
{
    protected global::System.Web.UI.WebControls.Label lblMsgErro;

    protected global::System.Web.UI.WebControls.Label lblMsgSucesso;

    protected global::System.Web.UI.HtmlControls.HtmlTable tbComboUsuarios;

    protected global::System.Web.UI.WebControls.DropDownList drpUsuarios;

    protected global::System.Web.UI.HtmlControls.HtmlTable tbEdicaoUsuario;

    protected global::System.Web.UI.WebControls.TextBox txtCodigo;

    protected global::System.Web.UI.WebControls.TextBox txtNome;

    protected global::System.Web.UI.WebControls.TextBox txtLogin;

    protected global::System.Web.UI.WebControls.TextBox txtDtNasc;

    protected global::System.Web.UI.WebControls.TextBox txtCPF;

    protected global::System.Web.UI.WebControls.TextBox txtEmail;

    protected global::System.Web.UI.WebControls.TextBox txtSenha;

    protected global::System.Web.UI.WebControls.TextBox txtConfirmaSenha;

    protected global::System.Web.UI.WebControls.ImageButton btnDelete;

    protected global::System.Web.UI.WebControls.Panel pnlToken;

    protected global::System.Web.UI.WebControls.TextBox txtToken;
}
