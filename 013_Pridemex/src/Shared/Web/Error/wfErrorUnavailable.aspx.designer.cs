namespace Pridemex.Shared.Web.Error
{
    public partial class wfErrorUnavailable
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
    }
}
