/*
 * Loads the stored configuration through the configuration facade, shows its institution type as a
 * radio button selection, and writes the chosen type back. Page_Load calls Carregar only on the
 * first request, which binds the radio list, fetches the configuration into Configuracao and
 * selects the stored type. Salvar changes only InstTipo on the object held in Configuracao and
 * sends it back. After a successful save, and on cancel, Carregar runs again so the form matches
 * what the facade returns.
 */
using System;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit(EnumPermitType.Everyone)]
    public class wfConfiguracao : MainPage
    {
        #region Controles
        protected global::System.Web.UI.UpdatePanel uppConfiguracao;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel1;
        protected global::Pridemex.NewFramework.Web.Controls.RadioButtonList rblTipo;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnSalvar;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnCancelar;
        protected global::Pridemex.NewFramework.Web.Controls.LoadingProgress LoadingProgress;
        #endregion

        [Persist, CheckNull]
        protected Configuracao Configuracao { get; set; }

        #region Métodos
        /// <summary>
        /// The list is bound before PreencherCampos runs so the item to select already exists; the
        /// load result is shown with false, while the save result uses true.
        /// </summary>
        void Carregar()
        {
            // objetos auxiliares
            rblTipo.DataBind();

            // carrega configurações
            IConfiguracaoFacade facade = FacadeFactory.Current.GetConfiguracao();
            this.Configuracao = facade.Obter();
            this.ExibeMensagem(facade.Resultado, false);

            // preenche campos
            this.PreencherCampos();
        }
        private void PreencherCampos()
        {
            // The enum is stored as its integer value, which PreencherConfiguracao turns back into
            // EnumInstituicaoTipo.
            rblTipo.SelectedValue = this.Configuracao.InstTipo.AsInt();
        }
        private void Salvar()
        {
            // preenche objeto
            this.PreencherConfiguracao();

            // salva configuração
            IConfiguracaoFacade facade = FacadeFactory.Current.GetConfiguracao();
            // Every field other than InstTipo is sent exactly as it was loaded.
            facade.Salvar(this.Configuracao);
            this.ExibeMensagem(facade.Resultado, true);

            // recarrega informações se tiver exito
            if (facade.Resultado.IsSucesso)
            {
                // On failure nothing is reloaded, so the edited object and the user's selection
                // stay on screen.
                this.Carregar();
            }
        }
        private void Cancelar()
        {
            // Cancelling reloads from the facade instead of reusing Configuracao, so an unsaved
            // selection is discarded.
            this.Carregar();
        }
        private void PreencherConfiguracao()
        {
            this.Configuracao.InstTipo = EnumHelper.GetEnum<EnumInstituicaoTipo>(rblTipo.SelectedValue);
        }
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // carrega informações iniciais
            if (!this.IsPostBack)
            {
                // On postbacks the selection comes from the posted form, and reloading here would
                // overwrite it before the button handlers read it.
                this.Carregar();
            }
        }
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            this.Salvar();
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Cancelar();
        }
        protected void rblTipo_DataSearch(object sender, SearchEventArgs e)
        {
            // The null predicate is cast so the call binds to the overload that takes a Func
            // filter.
            e.DataSource = EnumHelper.GetList<EnumInstituicaoTipo>((Func<EnumInstituicaoTipo, bool>)null);
        }
        #endregion
    }
}
