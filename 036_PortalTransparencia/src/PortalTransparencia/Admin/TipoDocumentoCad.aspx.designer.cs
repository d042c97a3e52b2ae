namespace PortalTransparencia.Admin
{
    public partial class TipoDocumentoCad
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upnCadastro;
        protected global::System.Web.UI.WebControls.MultiView mltCadatro;
        protected global::System.Web.UI.WebControls.View viewGrid;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtCodigo;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtTipo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lbl;
        protected global::System.Web.UI.WebControls.Button btnSalvar;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button btnVoltar;
        protected global::System.Web.UI.WebControls.View viewCadastro;
    }
}
