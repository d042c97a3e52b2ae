using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Pridemex.Domain.Web;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Facade;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    /// <summary>
    /// Página para definir a permissão para acesso as páginas do sistema.
    /// </summary>
    [Permit]
	public partial class wfPermission : MainPage
	{
        /// <summary>
        /// Descreve os tipos de vinculação a permissão.
        /// </summary>
        private enum EnumTipoVinculacao
        {
            /// <summary>
            /// Descreve que a permissão está ligada a um usuário.
            /// </summary>
            [Description("USUARIO")]
            Usuario = 1,

            /// <summary>
            /// Descreve que a permissão está ligada a um grupo.
            /// </summary>
            [Description("GRUPO")]
            Grupo = 2
        }

        /// <summary>
        /// Classe auxiliar para agrupar usuários e grupos.
        /// </summary>
        [Serializable]
        private class UsuarioUnionGrupo
        {
            /// <summary>
            /// Obtém ou define o código.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Obtém ou define o nome.
            /// </summary>
            public string Nome { get; set; }

            /// <summary>
            /// Obtém ou define o tipo de vinculação.
            /// </summary>
            public EnumTipoVinculacao Tipo { get; set; }

            /// <summary>
            /// Obtém ou define o código do usuário ou grupo.
            /// </summary>
            public int IdReal { get; set; }
        }

        /// <summary>
        /// Obtém ou define o usuário.
        /// </summary>
        [CheckNull, Persist]
        protected Usuario Usuario { get; set; }


        /// <summary>
        /// Obtém ou define o grupo do usuário.
        /// </summary>
        [CheckNull, Persist]
        protected GrupoUsuario Grupo { get; set; }

        /// <summary>
        /// Obtém ou define as regras 
        /// </summary>
        [CheckNull, Persist]
        protected IList<Regra> Regras { get; set; }

        /// <summary>
        /// Carrega as telas com as Regras possíveis com base no tipo selecionado.
        /// </summary>
        private void Carregar()
        {
            Selecionar();
            // Selecionar runs first so Usuario and Grupo match the current combo choice before any
            // lookup; the list is reset so an unmatched type leaves an empty rule set rather than
            // rules from an earlier selection.
            this.Regras = new List<Regra>();

            EnumTipoVinculacao tipo = this.ddlRegra.SelectedValue.ConvertTo<EnumTipoVinculacao>();
            var domain = DomainFactory.Current.GetUsuario();

            if (tipo == EnumTipoVinculacao.Usuario)
            {
                Regras = domain.ListarRegraPorUsuario(this.Usuario.Id);
            }
            else if (tipo == EnumTipoVinculacao.Grupo)
            {
                Regras = domain.ListarRegraPorGrupo(this.Grupo.Id);
            }

            this.ExibeMensagem(domain.Resultado, false);

            // Only the ids of rules already applied to the user or group are kept; they become the
            // checked nodes of the tree.
            var regrasAplicadas = Regras.Where(x => x.IsAplicado).Select(x => x.Id).ToArray();

            // Rebinding must come after Regras is replaced, since the tree's data source hands
            // back this.Regras; the nodes are then expanded and cleared so only the applied rules
            // end up checked.
            this.trlRegra.DataBind();
            this.trlRegra.ExpandAll();
            this.trlRegra.UnselectAll();
            this.trlRegra.CheckAll<int>(regrasAplicadas);
        }

        /// <summary>
        /// Faz a seleção do objeto com base no tipo selecionado.
        /// </summary>
        private void Selecionar()
        {
            EnumTipoVinculacao tipo = this.ddlRegra.SelectedValue.ConvertTo<EnumTipoVinculacao>();

            if (tipo == EnumTipoVinculacao.Usuario)
            {
                this.Grupo = null;
                // Exactly one of Usuario and Grupo is set for a given type and the other is
                // nulled, so the Id checks in Salvar link the rules to one target only.
                this.Usuario = ((object)this.lksUsuario.Item).CastAs<Usuario>();
            }
            else if (tipo == EnumTipoVinculacao.Grupo)
            {
                this.Usuario = null;
                this.Grupo = ((object)this.lksGrupo.Item).CastAs<GrupoUsuario>();
            }
        }

        /// <summary>
        /// Faz a seleção do tipo de vinculação.
        /// </summary>
        private void SelecionarTipo()
        {
            // Limpar clears both searches and reloads, so switching the link type never keeps
            // rules or a selection from the other type.
            this.Limpar();

            EnumTipoVinculacao tipo = this.ddlRegra.SelectedValue.ConvertTo<EnumTipoVinculacao>();
            // Only the search that matches the chosen type is shown, keeping the visible control
            // in step with what Selecionar reads.
            this.lksUsuario.Visible = (tipo == EnumTipoVinculacao.Usuario);
            this.lksGrupo.Visible = (tipo == EnumTipoVinculacao.Grupo);
        }

        /// <summary>
        /// Faz as vinculações de Usuários/Grupos com as respectivas Regras. 
        /// </summary>
        private void Salvar()
        {
            var regras = this.trlRegra.GetSelectedKeys<int>();
            // Checked keys are mapped back to the loaded Regras, so only rules present in the
            // current list are sent; an empty selection sends an empty list.
            var regraAplicada = Regras.GetItemsWhere(x => regras.Contains(x.Id)).ToList();

            var domain = DomainFactory.Current.GetUsuario();
            // Id greater than zero is the test for a chosen target; an unfilled selection is
            // expected to carry an Id of zero and is skipped.
            if (this.Usuario.Id > 0)
            {
                domain.VincularRegra(this.Usuario, regraAplicada);
            }
            if (this.Grupo.Id > 0)
            {
                domain.VincularRegra(this.Grupo, regraAplicada);
            }

            this.ExibeMensagem(domain.Resultado, true);
            // The tree is reloaded only after a successful save, so on failure the admin's ticks
            // stay on screen next to the error.
            if (domain.Resultado.IsSucesso) this.Carregar();
        }

        /// <summary>
        /// Limpa os componentes da página.
        /// </summary>
        private void Limpar()
        {
            this.lksUsuario.Clear();
            this.lksGrupo.Clear();
            this.Carregar();
        }

        #region Eventos

        #region Page

        /// <summary>
        /// Trata o evento Load da página.
        /// </summary>
        /// <param name="sender">Página que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
		protected void Page_Load(object sender, EventArgs e)
		{
            if (!IsPostBack)
            {
                // On the first request the persisted rule list is emptied before the tree is
                // bound, so the tree starts with no rows.
                this.Regras.Clear();
                this.ddlRegra.DataBind();
                this.trlRegra.DataBind();

                // Selecting the first item makes Usuario the starting type, and SelecionarTipo is
                // called directly because setting SelectedIndex in code does not fire
                // SelectedIndexChanged.
                this.ddlRegra.SelectedIndex = 0; // força evento do combo, informando valor
                this.SelecionarTipo();
            }
		}

        #endregion


        #region customObjectDataSource

        /// <summary>
        /// Trata o evento DataSearch do componente customObjectDataSource.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void customObjectDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // The tree always reads the page's current Regras, so whatever Carregar last loaded is
            // what it shows.
            e.DataSource = this.Regras;
        }

        #endregion


        #region ddlRegra

        /// <summary>
        /// Trata o evento DataSearch do componente ddlRegra.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void ddlRegra_DataSearch(object sender, SearchEventArgs e)
        {
            // The combo lists the members of EnumTipoVinculacao, Usuario (1) and Grupo (2), which
            // is the value ConvertTo reads back.
            e.DataSource = EnumHelper.GetList<EnumTipoVinculacao>(null);
        }

        /// <summary>
        /// Trata o evento SelectedIndexChanged do componente ddlRegra.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void ddlRegra_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelecionarTipo();
        }

        #endregion


        #region ddlSistema

        /// <summary>
        /// Trata o evento DataSearch do componente ddlSistema.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void ddlSistema_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumSistema>(null);
        }

        /// <summary>
        /// Trata o evento SelectedIndexChanged do componente ddlSistema.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void ddlSistema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the system reloads the rules for the current user or group.
            Carregar();
        }

        #endregion


        #region lksUsuario

        /// <summary>
        /// Trata o evento DataSearch do componente lksUsuario.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void lksUsuario_DataSearch(object sender, SearchEventArgs e)
        {
            // usuario
            var domain = DomainFactory.Current.GetUsuario();
            e.DataSource = domain.Listar();
            // The message is shown without the success flag, which is set only when saving.
            this.ExibeMensagem(domain.Resultado, false);
        }

        /// <summary>
        /// Trata o evento DataSelected do componente lksUsuario.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void lksUsuario_DataSelected(object sender, SelectedEventArgs e)
        {
            Carregar();
        }

        #endregion


        #region lksGrupo

        /// <summary>
        /// Trata o evento DataSearch do componente lksGrupo.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void lksGrupo_DataSearch(object sender, SearchEventArgs e)
        {
            // grupo usuario
            var domain = DomainFactory.Current.GetUsuario();
            e.DataSource = domain.ListarGrupo();
            ExibeMensagem(domain.Resultado, false);
        }

        /// <summary>
        /// Trata o evento DataSelected do componente lksGrupo.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void lksGrupo_DataSelected(object sender, SelectedEventArgs e)
        {
            Carregar();
        }

        #endregion


        #region btnSalvar

        /// <summary>
        /// Trata o evento Click do botão btnSalvar.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        #endregion


        #region btnCancelar

        /// <summary>
        /// Trata o evento Click do botão btnCancelar.
        /// </summary>
        /// <param name="sender">Componente que disparou o evento.</param>
        /// <param name="e">Parâmetros do evento.</param>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancel drops unsaved ticks by reloading the rules that are stored for the current
            // selection.
            Carregar();
        }

        #endregion

        #endregion
	}
}
