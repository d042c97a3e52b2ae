namespace Pridemex.Domain.WebApp.Shared.Config
{


    public partial class wfCadastroFeriado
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
        ///  Controle dteFiltro.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.DateEdit dteFiltro;

        /// <summary>
        ///  Controle rpnForm.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnForm;

        /// <summary>
        ///  Controle txtNome.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtNome;

        /// <summary>
        ///  Controle ddlTipo.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.ComboBox ddlTipo;

        /// <summary>
        ///  Controle txtDescricao.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Memo txtDescricao;

        /// <summary>
        ///  Controle ckbHora.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.CheckBox ckbHora;

        /// <summary>
        ///  Controle liHora.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liHora;

        /// <summary>
        ///  Controle tmeHoraDe.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TimeText tmeHoraDe;

        /// <summary>
        ///  Controle tmeHoraAte.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.TimeText tmeHoraAte;

        /// <summary>
        ///  Controle btnSalvar.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;

        /// <summary>
        ///  Controle btnCancelar.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;

        /// <summary>
        ///  Controle rpnGrid.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnGrid;

        /// <summary>
        ///  Controle grvDataEspecial.
        ///  Para modificar, mova a declaração do campo do arquivo de designer para o arquivo code-behind.
        /// </summary>
        /// <remarks>
        ///  Campo auto-gerado.
        /// </remarks>
        protected global::Pridemex.NewFramework.Web.Controls.GridView grvDataEspecial;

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
