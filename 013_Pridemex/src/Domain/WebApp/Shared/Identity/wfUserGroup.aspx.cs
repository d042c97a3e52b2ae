/*
 * Manages user groups on one page with two views, a group list and an edit form. Selecting a list
 * row opens the form and loads that group from the user facade into Grupo. The form controls, the
 * member grid and the user picker all read and change Grupo. Salvar copies the form back into
 * Grupo and sends the whole object to SalvarGrupo. Deleting from the list goes through a
 * confirmation prompt first.
 */
using System;
using Pridemex.Domain.Facade;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Core;
using Pridemex.NewFramework;
using System.Diagnostics.CodeAnalysis;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Domain.Web;
using Pridemex.Foundation.Identity;
using Pridemex.Foundation.Web;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
    [Permit]
    public class wfUserGroup : MainPage
    {
        protected System.Web.UI.UpdatePanel uppUserGroup;
        protected System.Web.UI.WebControls.MultiView mltGrupo;
        protected System.Web.UI.WebControls.View vwConsulta;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnConsulta;
        protected Button btnNovo;
        protected GridView grvConsulta;
        protected System.Web.UI.WebControls.View vwCadastro;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnCadastro;
        protected TextBox txtNome;
        protected TextBox txtEmail;
        protected Memo mmoDescricao;
        protected CheckBox ckbAdmin;
        protected CheckBox ckbAtivo;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnUsuarios;
        protected SearchSelection sslUsers;
        protected GridView grvUsuario;
        protected Button btnSalvar;
        protected Button btnCancelar;
        protected Button btnVoltar;
        protected LoadingProgress ldpLoading;

        /// <summary>
        /// Carregar fills this from the facade, LimparCadastro sets it to null, and the member
        /// handlers and Salvar change it in place.
        /// </summary>
        [Persist, CheckNull]
        protected GrupoUsuario Grupo { get; set; }

        /// <summary>
        /// Fills the form fields only when the facade reports success, but rebinds the member grid
        /// either way so it shows whatever Grupo now holds.
        /// </summary>
        private void Carregar(int id)
        {
            var facade = DomainFactory.Current.GetUsuario();
            Grupo = facade.ObterGrupo(id);
            ExibeMensagem(facade.Resultado, false);

            if (facade.Resultado.IsSucesso)
            {
                txtNome.Value = Grupo.Nome.ParseToString();
                mmoDescricao.Value = Grupo.Descricao.ParseToString();
                txtEmail.Value = Grupo.Email;
                ckbAdmin.Value = Grupo.IsAdmin;
                ckbAtivo.Value = Grupo.IsAtivo;

            }

            grvUsuario.DataBind();
        }

        /// <summary>
        /// Shows the second view and then clears the form, so any group loaded before this call is
        /// discarded.
        /// </summary>
        private void AbrirCadastro()
        {
            txtNome.Focus();
            mltGrupo.ActiveViewIndex = 1;
            LimparCadastro();
        }

        private void AbrirConsulta()
        {
            mltGrupo.ActiveViewIndex = 0;
            LimparConsulta();
        }

        /// <summary>
        /// Clears the form first, then ticks the active box so new groups start as active.
        /// </summary>
        private void NovoCadastro()
        {
            AbrirCadastro();
            ckbAtivo.Value = true;
        }

        /// <summary>
        /// Copies the form fields back into Grupo, whose members may already have been changed in
        /// the grid, and saves everything in one call. On failure the form stays open with its
        /// values.
        /// </summary>
        private void Salvar()
        {
            Grupo.Nome = ConvertHelper.ToString(txtNome.Value);
            Grupo.Descricao = ConvertHelper.ToString(mmoDescricao.Value);
            Grupo.IsAdmin = ckbAdmin.Value.ToBoolean();
            Grupo.IsAtivo = ckbAtivo.Value.ToBoolean();
            Grupo.Email = ConvertHelper.ToString(txtEmail.Value);
            var facade = DomainFactory.Current.GetUsuario();
            facade.SalvarGrupo(Grupo);
            ExibeMensagem(facade.Resultado, true);
            if (facade.Resultado.IsSucesso)
            {
                AbrirConsulta();
            }
        }

        /// <summary>
        /// Records the id on Grupo and defers the delete by handing the parameterless overload to
        /// the confirmation prompt as its action.
        /// </summary>
        private void Excluir(int id)
        {
            Grupo.Id = id;
            ExibeMensagemConfirmacao(DomainMessages.ConfirmarExclusao, Excluir);
        }

        /// <summary>
        /// Deletes the group whose id Excluir(int) stored. On success it rebinds the list and
        /// clears the form, which also sets Grupo to null.
        /// </summary>
        private void Excluir()
        {
            var facade = DomainFactory.Current.GetUsuario();
            facade.ExcluirGrupo(Grupo.Id);
            ExibeMensagem(facade.Resultado, true);

            if (facade.Resultado.IsSucesso)
            {
                grvConsulta.DataBind();
                LimparCadastro();
            }
        }

        /// <summary>
        /// Reloads the current group, dropping unsaved edits to its fields and members.
        /// </summary>
        private void Cancelar()
        {
            Carregar(Grupo.Id);
        }

        private void LimparConsulta()
        {
            grvConsulta.DataBind();
        }

        private void LimparCadastro()
        {
            Grupo = null;
            txtNome.Value = string.Empty;
            mmoDescricao.Value = string.Empty;
            ckbAdmin.Value = false;
            ckbAtivo.Value = false;
            txtEmail.Value = string.Empty;
            grvUsuario.DataBind();
        }

        #region Events
        /// <summary>
        /// Opens the list only on the first request; postbacks leave the current view alone.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               
                AbrirConsulta();
            }
        }
        
        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void grvUsuario_DataSearch(object sender, SearchEventArgs e)
        {
            // The member grid reads straight from the loaded group, so additions and removals show
            // without another facade call.
            e.DataSource = Grupo.UsuarioGrupo;
        } 
        
        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "1")]
        protected void grvUsuario_DataDeleting(object sender, DataDeleteEventArgs e)
        {
            // Removes the member only from the in-memory collection; nothing reaches the facade
            // until Salvar.
            int id = e.KeyValue.AsInt();
            Grupo.UsuarioGrupo.RemoveItemById(id);
            
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void grvConsulta_DataSearch(object sender, SearchEventArgs e)
        {
            var facade = DomainFactory.Current.GetUsuario();
            e.DataSource = facade.ListarGrupo();
            ExibeMensagem(facade.Resultado, false);

        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void grvConsulta_DataDeleting(object sender, DataDeleteEventArgs e)
        {
            // List deletions go through the confirming Excluir instead of calling the facade
            // directly.
            int id = e.KeyValue.AsInt();
            Excluir(id);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void grvConsulta_DataSelecting(object sender, DataSelectEventArgs e)
        {
            // The form is opened before loading because AbrirCadastro clears the fields and Grupo;
            // loading first would have its values wiped.
            AbrirCadastro();

            int id = e.KeyValue.AsInt();
            Carregar(id);
        }


        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void sslUsers_DataSearch(object sender, SearchEventArgs e)
        {
            var facade = DomainFactory.Current.GetUsuario();
            e.DataSource = facade.Listar();
            ExibeMensagem(facade.Resultado, false);
        }




        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void sslUsers_DataSelected(object sender, MultiSelectedEventArgs e)
        {
            // Adds each picked user who is not already a member. For example, with members 3 and 5
            // and picks 5 and 7, only 7 is added, so repeated picks never create duplicates.
            foreach (int id in e.Keys)
            {
                if (!Grupo.UsuarioGrupo.AnyItem(x => x.IdUsuario == id))
                {
                    var item = new UsuarioGrupo();
                    item.IdUsuario = id;
                    Grupo.UsuarioGrupo.AddItem(item);
                }
            }
            // Rebinds so the new members appear at once; they are stored only when Salvar runs.
            grvUsuario.DataBind();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Clears the form without reloading through Cancelar and without switching views.
            LimparCadastro();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void btnNovo_Click(object sender, EventArgs e)
        {
            NovoCadastro();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Vlidate arguments of public methods", MessageId = "0")]
        protected void btnVoltar_Click(object sender, EventArgs e)
        {
            // Returns to the list and rebinds it, leaving Grupo and the form fields as they are.
            AbrirConsulta();
        }

        #endregion

    }
}
