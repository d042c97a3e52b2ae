namespace PRIDEMEX.RH.asp
{
    public partial class AutorizacaoFerias
    {
        protected global::System.Web.UI.WebControls.GridView gwFerias;

        protected global::System.Web.UI.WebControls.HiddenField hdIdAutorizacaoFerias;

        protected global::System.Web.UI.WebControls.TextBox txtMotivoReprovação;
    }
}
