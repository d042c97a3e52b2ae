namespace WebSite
{
    public partial class Default
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;

        protected global::System.Web.UI.UpdatePanel upnCadastro;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlExercicio;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlMes;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlDia;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlTipoDespesa;

        protected global::System.Web.UI.WebControls.Button btnEnviar;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlExercicioReceita;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlMesReceita;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlDiaReceita;

        protected global::System.Web.UI.WebControls.Button btnEnviarR;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Outro;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlTipoDocumento;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlExercicioTipo;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlMesTipo;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ddlDiaTipo;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
