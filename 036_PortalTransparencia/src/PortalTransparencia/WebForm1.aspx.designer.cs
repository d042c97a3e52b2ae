namespace PortalTransparencia
{

    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ListBox lb1;

        protected global::System.Web.UI.WebControls.ListBox lb2;

        protected global::System.Web.UI.WebControls.ListBox lb3;

        protected global::System.Web.UI.WebControls.ListBox lb4;

        protected global::System.Web.UI.WebControls.ListBox gb1;

        protected global::System.Web.UI.WebControls.ListBox gb2;

        protected global::System.Web.UI.WebControls.ListBox gb3;

        protected global::System.Web.UI.WebControls.ListBox gb4;

        protected global::System.Web.UI.WebControls.ListBox gb5;

        protected global::System.Web.UI.WebControls.ListBox gb6;

        protected global::System.Web.UI.WebControls.ListBox gb7;

        protected global::System.Web.UI.WebControls.ListBox gb8;
    }
}
