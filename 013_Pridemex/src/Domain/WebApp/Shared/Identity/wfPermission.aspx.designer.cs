namespace Pridemex.Domain.WebApp.Shared.Identity
{
    public partial class wfPermission
    {
        /// <summary>
        /// Controle uppRegra.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel uppRegra;

        /// <summary>
        /// Controle rpnRegra.
        /// </summary>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnRegra;

        /// <summary>
        /// Controle ddlRegra.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.ComboBox ddlRegra;

        /// <summary>
        /// Controle lksUsuario.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.LinkedSearch lksUsuario;

        /// <summary>
        /// Controle lksGrupo.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.LinkedSearch lksGrupo;

        /// <summary>
        /// Controle rpnGrid.
        /// </summary>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;

        /// <summary>
        /// Controle trlRegra.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.TreeList trlRegra;

        /// <summary>
        /// Controle customObjectDataSource.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customObjectDataSource;

        /// <summary>
        /// Controle btnSalvar.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        /// <summary>
        /// Controle btnCancelar.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        /// <summary>
        /// Controle ldpRegra.
        /// </summary>
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpRegra;
    }
}
