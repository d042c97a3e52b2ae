public partial class MasterPages_DefaultTopMenu
{
    protected global::System.Web.UI.WebControls.Menu menu;

    protected global::System.Web.UI.WebControls.SiteMapDataSource SiteMapDataSource1;
}
