namespace PortalTransparencia.Admin
{
    public partial class UsuarioCad
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upnCadastro;
        protected global::System.Web.UI.WebControls.MultiView mltCadatro;
        protected global::System.Web.UI.WebControls.View viewGrid;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtCodUser;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtLoginCad;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtSenhaCad;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lbl;
        protected global::System.Web.UI.WebControls.Button btnSalvar;
        protected global::System.Web.UI.WebControls.Button btnVoltar;
        protected global::System.Web.UI.WebControls.View viewCadastro;
    }
}
