namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfLogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

        protected global::System.Web.UI.HtmlControls.HtmlLink Link2;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmMain;

        protected global::System.Web.UI.ScriptManager ScriptManagerMaster;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image imgSistema;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtLogin;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtSenha;

        protected ucLogin loginCustom;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnEntrar;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnLimpar;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkRecover;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkRegister;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanVersao;

        protected global::Pridemex.NewFramework.Web.Controls.MessageDialog msdDialog;

        protected global::Pridemex.NewFramework.Web.Controls.ListMessageDialog ucListMsgDialog;

        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
