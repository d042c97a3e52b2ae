namespace Pridemex.Domain.WebApp.Master
{


    public partial class PridemexMaster
    {

        /// <summary>
        ///  Controle Link1.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink Link1;

        /// <summary>
        ///  Controle Link2.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlLink Link2;

        /// <summary>
        ///  Controle frmMain.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmMain;

        /// <summary>
        ///  Controle ScriptManagerMaster.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.ScriptManager ScriptManagerMaster;

        /// <summary>
        ///  Controle uppReloadSession.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppReloadSession;

        /// <summary>
        ///  Controle hdfTimeOutSession.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfTimeOutSession;

        /// <summary>
        ///  Controle topo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl topo;

        /// <summary>
        ///  Controle imgLogo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Image imgLogo;

        /// <summary>
        ///  Controle cliente.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl cliente;

        /// <summary>
        ///  Controle sistema.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sistema;

        /// <summary>
        ///  Controle msgCliente.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msgCliente;

        /// <summary>
        ///  Controle loginName.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LoginName loginName;

        /// <summary>
        ///  Controle loginStatus.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.LoginStatus loginStatus;

        /// <summary>
        ///  Controle loginData.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loginData;

        /// <summary>
        ///  Controle menu.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.Domain.Web.Controls.Menu menu;

        /// <summary>
        ///  Controle conteudo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl conteudo;

        /// <summary>
        ///  Controle uppContent.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.UpdatePanel uppContent;

        /// <summary>
        ///  Controle cphConteudo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cphConteudo;

        /// <summary>
        ///  Controle ucListMsgDialog.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.ListMessageDialog ucListMsgDialog;

        /// <summary>
        ///  Controle msdDialog.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.MessageDialog msdDialog;

        /// <summary>
        ///  Controle ldpLoading.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress ldpLoading;

        /// <summary>
        ///  Controle rodape.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rodape;

        /// <summary>
        ///  Controle versao.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl versao;
    }
}
