namespace PortalTransparencia.Admin
{
    public partial class Default
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upnCadastro;
        protected global::System.Web.UI.WebControls.MultiView mltCadatro;
        protected global::System.Web.UI.WebControls.View viewGrid;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtLogin;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtSenha;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator regLogin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator regSenha;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.View viewCadastro;
    }
}
