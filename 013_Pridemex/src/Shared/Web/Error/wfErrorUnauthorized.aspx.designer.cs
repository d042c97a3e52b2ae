namespace Pridemex.Shared.Web.Error
{
    public partial class wfErrorUnauthorized
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    }
}
