namespace PRIDEMEX.RH.asp
{
    public partial class ControleDeFerias
    {
        protected global::System.Web.UI.WebControls.GridView gwFerias;

        protected global::System.Web.UI.WebControls.HiddenField hdIdSolicitacaoFerias;

        protected global::System.Web.UI.WebControls.TextBox txtPeriodoDe;

        protected global::System.Web.UI.WebControls.TextBox txtPeriodoAte;
    }
}
