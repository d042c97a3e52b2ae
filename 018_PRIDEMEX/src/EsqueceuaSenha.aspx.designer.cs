public partial class EsqueceuaSenha
{
    protected global::System.Web.UI.WebControls.TextBox txtLogin;

    protected global::System.Web.UI.WebControls.ImageButton btnSalvar;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;

    protected global::System.Web.UI.HtmlControls.HtmlTable tbl1;

    protected global::System.Web.UI.WebControls.TextBox txtLoginToken;

    protected global::System.Web.UI.WebControls.TextBox txtToken;

    protected global::System.Web.UI.WebControls.ImageButton btnValidarToken;
}
