namespace Pridemex.Domain.WebApp.Shared.Config
{


    public partial class wfFeriado
    {

        /// <summary>
        ///  Controle uppProto.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppProto;

        /// <summary>
        ///  Controle rpnCalendario.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCalendario;

        /// <summary>
        ///  Controle lgdFederal.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lgdFederal;

        /// <summary>
        ///  Controle lgdEstadual.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lgdEstadual;

        /// <summary>
        ///  Controle lgdMunucipal.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lgdMunucipal;

        /// <summary>
        ///  Controle lgdFatultativo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lgdFatultativo;

        /// <summary>
        ///  Controle cldDatasEspeciais.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Calendar cldDatasEspeciais;

        /// <summary>
        ///  Controle popUpConsulta.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Popup popUpConsulta;

        /// <summary>
        ///  Controle grvConsulta.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.GridView grvConsulta;

        /// <summary>
        ///  Controle ldpLoading.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;
    }
}
