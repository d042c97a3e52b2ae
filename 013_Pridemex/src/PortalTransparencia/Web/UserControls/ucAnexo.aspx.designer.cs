namespace Pridemex.PortalTransparencia.Web.UserControls
{
    public partial class ucAnexo
    {
        protected global::System.Web.UI.UpdatePanel uppSenha;

        protected global::Pridemex.NewFramework.Web.Controls.Popup popAnexo;

        protected global::Pridemex.NewFramework.Web.Controls.GridView grvAnexo;
    }
}
