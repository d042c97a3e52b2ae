public partial class MasterPages_DefaultHeader
{
    protected global::System.Web.UI.WebControls.Label lblVersao;

    protected global::System.Web.UI.WebControls.LoginStatus lgnRH;

    protected global::MasterPages_DefaultTopMenu menua;
}
