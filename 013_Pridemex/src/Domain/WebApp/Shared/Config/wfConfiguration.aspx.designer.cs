namespace Pridemex.Domain.WebApp.Shared.Config
{


    public partial class wfConfiguration
    {

        /// <summary>
        ///  Controle uppConfiguracao.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppConfiguracao;

        /// <summary>
        ///  Controle stepConfig.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep stepConfig;

        /// <summary>
        ///  Controle stepUser.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep stepUser;

        /// <summary>
        ///  Controle stepEmail.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.QuickWizardStep stepEmail;
    }
}
