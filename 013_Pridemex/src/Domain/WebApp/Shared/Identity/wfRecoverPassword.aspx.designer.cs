namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfRecoverPassword
    {
        protected global::System.Web.UI.WebControls.MultiView mtvRecuperarSenha;

        protected global::System.Web.UI.WebControls.View vwIdentificar;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtUsuario;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnLogin;

        protected global::System.Web.UI.WebControls.View vwValidar;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvPergunta;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtPergunta;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtResposta;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnPergunta;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvEmail;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtEmail;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnEmail;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtToken;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnToken;

        protected global::System.Web.UI.WebControls.View vwRecuperarSenha;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNovaSenha;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtConfirmarSenha;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnVoltar;
    }
}
