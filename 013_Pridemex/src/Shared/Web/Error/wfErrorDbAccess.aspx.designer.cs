namespace Pridemex.Shared.Web.Error
{
    public partial class wfErrorDbAccess
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    }
}
