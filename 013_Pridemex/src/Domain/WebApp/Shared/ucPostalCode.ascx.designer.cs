namespace Pridemex.Domain.WebApp.Shared
{
    public partial class ucPostalCode
    {
        protected global::System.Web.UI.UpdatePanel uppEndereco;

        protected global::System.Web.UI.WebControls.HiddenField hdnId;

        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtValue;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnSearch;

        protected global::Pridemex.NewFramework.Web.Controls.Popup popAddress;

        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;

        protected global::Pridemex.NewFramework.Web.Controls.ComboBox ddlState;

        protected global::Pridemex.NewFramework.Web.Controls.ComboSelection cbsCity;

        protected global::Pridemex.NewFramework.Web.Controls.Button btnFindAdress;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvAddress;
    }
}
