namespace PortalTransparencia.Admin
{
    public partial class TipoDocumento
    {
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel upnCadastro;
        protected global::System.Web.UI.WebControls.MultiView mltCadatro;
        protected global::System.Web.UI.WebControls.View viewGrid;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.GridView gridView;
        protected global::System.Web.UI.WebControls.Label lbl;
        protected global::System.Web.UI.WebControls.View viewCadastro;
    }
}
