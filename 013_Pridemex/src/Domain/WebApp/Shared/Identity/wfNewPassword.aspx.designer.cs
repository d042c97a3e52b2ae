namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfNewPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

        protected global::System.Web.UI.HtmlControls.HtmlLink Link2;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmMain;

        protected global::System.Web.UI.ScriptManager ScriptManagerMaster;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl conteudo;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnLogin;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSenhaAtual;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNovaSenha;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtConfirmarSenha;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnConfirmar;

        protected global::Pridemex.NewFramework.Web.Controls.MessageDialog msdDialog;

        protected global::Pridemex.NewFramework.Web.Controls.ListMessageDialog ucListMsgDialog;
    }
}
