public partial class DefaultReportMasterPage
{
	protected global::System.Web.UI.HtmlControls.HtmlHead HeadMain;

	protected global::System.Web.UI.HtmlControls.HtmlForm form1;

	protected global::MasterPages_DefaultHeader RhWebheader;

	protected global::System.Web.UI.HtmlControls.HtmlGenericControl Report;

	protected global::System.Web.UI.WebControls.ContentPlaceHolder ConteudoReport;

	protected global::MasterPages_DefaultBottom RhWebBottom;
}
