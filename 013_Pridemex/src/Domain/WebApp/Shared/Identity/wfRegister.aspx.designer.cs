namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfRegister
    {
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNome;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSobrenome;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtEmail;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtLogin;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSenha;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtConfirmarSenha;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnRecuperarSenha;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtPergunta;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtResposta;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
    }
}
