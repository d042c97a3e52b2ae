namespace PRIDEMEX.RH.asp
{
    public partial class CalculoPrevidenciario
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvMensagem;
    }
}
