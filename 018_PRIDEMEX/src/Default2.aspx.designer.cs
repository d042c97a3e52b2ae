public partial class Default2
{
    protected global::System.Web.UI.WebControls.Label Desc_BemVindo;

    protected global::System.Web.UI.WebControls.Login Login1;
}
