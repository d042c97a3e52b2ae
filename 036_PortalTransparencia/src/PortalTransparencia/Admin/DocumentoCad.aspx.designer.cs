namespace PortalTransparencia.Admin
{
    public partial class DocumentoCad
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upnCadastro;
        protected global::System.Web.UI.WebControls.MultiView mltCadatro;
        protected global::System.Web.UI.WebControls.View viewGrid;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtCodigo;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlTipoDocumento;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox txtNmDoc;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ddlDataDoc;
        protected global::DevExpress.Web.ASPxUploadControl.ASPxUploadControl uplImage;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxButton1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.Label lbl;
        protected global::System.Web.UI.WebControls.Button btnSalvar;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Button btnVoltar;
        protected global::System.Web.UI.WebControls.View viewCadastro;
    }
}
