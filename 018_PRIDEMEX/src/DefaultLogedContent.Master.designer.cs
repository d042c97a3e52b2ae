public partial class DefaultLogedContentMasterPage
{
    protected global::System.Web.UI.HtmlControls.HtmlHead HeadMain;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::MasterPages_DefaultHeader RhWebheader;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl logado;

    protected global::System.Web.UI.WebControls.Label NomeLogin;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ConteudoSideBar;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ConteudoCorpo;

    protected global::MasterPages_DefaultBottom RhWebBottom;
}
