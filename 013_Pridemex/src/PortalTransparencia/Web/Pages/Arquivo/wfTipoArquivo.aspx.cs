/*
 * Code-behind for a page that lists, creates, edits and deletes file types, each tied to a screen
 * from the EnumTela enum. On the first request the screen combo and the grid are bound. Selecting
 * a grid row loads the record through the facade into TipoArquivo and copies it into the form.
 * Saving copies the form back into TipoArquivo and hands it to the facade. Deleting first asks for
 * confirmation, so the chosen id is kept in IdTipoArquivo until the confirmation callback runs.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Resource;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Web;
using Pridemex.Domain.Core;

namespace Pridemex.PortalTransparencia.Web.Pages.Arquivo
{
    public partial class wfTipoArquivo : BasePage
    {
        [Persist, CheckNull]
        private TipoArquivo TipoArquivo { get; set; }

        [Persist, CheckNull]
        private int IdTipoArquivo { get; set; }

        public void CarregarDados()
        {
            // The combo is bound before the grid, so the screen list is ready when the form is
            // used.
            this.cbxTela.DataBind();
            this.grvTipoArquivo.DataBind();
        }

        private void PreencherCampos()
        {
            this.txtTipoArquivo.Text = this.TipoArquivo.DesTipoArquivo;
            this.cbxTela.SelectedValue = this.TipoArquivo.IdTela;
        }

        private void PreencherTipoArquivo()
        {
            // Overwrites only the description and screen; the Id stays as loaded, which decides
            // below whether this is an edit.
            this.TipoArquivo.DesTipoArquivo = this.txtTipoArquivo.Text;
            this.TipoArquivo.IdTela = this.cbxTela.SelectedValue.AsInt();
        }

        public void SalvarTipoArquivo()
        {
            this.PreencherTipoArquivo();

            ITipoArquivoFacade facade = FacadeFactory.Current.GetTipoArquivo();
            // Checked before the save, since the new-record message below reads TipoArquivo.Id
            // after saving. Example: Id 0 counts as new, and Id 7 counts as an edit.
            bool editando = TipoArquivo.Id > 0;
            facade.Salvar(this.TipoArquivo);
            if (facade.Resultado.IsSucesso)
            {
                if (editando)
                    this.ExibeMensagem(facade.Resultado, true);
                else
                    this.ExibeMensagem(facade.Resultado.Tipo, string.Format(ResourceMessages.Success, TipoArquivo.Id));

                this.Limpar();
                this.grvTipoArquivo.DataBind();
            }
            else
                this.ExibeMensagem(facade.Resultado, true);
        }

        private void Limpar()
        {
            // Dropping the entity makes the next save count as new; the combo selection is kept.
            this.TipoArquivo = null;
            this.txtTipoArquivo.Text = string.Empty;
        }
        
        private void Excluir(int id)
        {
            // The callback takes no arguments, so the id must be stored first for the
            // parameterless Excluir to read it.
            this.IdTipoArquivo = id;
            this.ExibeMensagemConfirmacao(DomainMessages.ConfirmarExclusao, this.Excluir);
        }

        private void Excluir()
        {
            ITipoArquivoFacade facade = FacadeFactory.Current.GetTipoArquivo();
            facade.Excluir(this.IdTipoArquivo);

            this.ExibeMensagem(facade.Resultado, true);

            // On success or failure the loaded entity is cleared, and only success also clears the
            // text and rebinds the grid.
            if (facade.Resultado.IsSucesso)
            {
                this.Limpar();
                this.grvTipoArquivo.DataBind();
            }
            else
                this.TipoArquivo = null;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps postbacks from resetting the combo and grid.
            if (!this.IsPostBack)
                this.CarregarDados();
        }

        protected void btnSalvarTipoArquivo_Click(object sender, EventArgs e)
        {
            this.SalvarTipoArquivo();
        }

        protected void cbxTela_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumTela>(null);
        }

        protected void grvTipoArquivo_DataSearch(object sender, SearchEventArgs e)
        {
            ITipoArquivoFacade facade = FacadeFactory.Current.GetTipoArquivo();
            e.DataSource = facade.Listar();
        }

        protected void grvTipoArquivo_DataDeleting(object sender, DataDeleteEventArgs e)
        {
            int id = e.KeyValue.AsInt();
            this.Excluir(id);
        }

        protected void grvTipoArquivo_DataSelecting(object sender, DataSelectEventArgs e)
        {
            int id = ConvertHelper.ToInt(e.KeyValue);

            ITipoArquivoFacade facade = FacadeFactory.Current.GetTipoArquivo();
            this.TipoArquivo = facade.Obter(id);

            this.ExibeMensagem(facade.Resultado, false);
            this.PreencherCampos();
        }
    }
}
