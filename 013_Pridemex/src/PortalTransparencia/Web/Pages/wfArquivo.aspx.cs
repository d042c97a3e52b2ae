/*
 * Code-behind for a page that manages files grouped by screen and file type. Choosing a screen in
 * cbxTela reloads the types in cbxTipoArquivo, and choosing a type rebinds grvArquivo with that
 * type's files. Grid events load a file into the form, delete it after confirmation, toggle its
 * visibility, and color its status cell. The record being edited is kept in Arquivo and the id
 * pending deletion in IdArquivo. Saving copies the form into Arquivo, calls the facade, then
 * clears the form and rebinds the grid on success.
 */
using System;
using Pridemex.Domain.Web;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Core;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit]
    public partial class wfArquivo : MainPage
    {
        #region Propriedades

        /// <summary>
        /// PreencherCampos, PreencherTipoArquivo and SalvarArquivo read Arquivo.Id with no null
        /// check of their own.
        /// </summary>
        [CheckNull, Persist("_arquivo")]
        private Entities.Arquivo Arquivo { get; set; }

        /// <summary>
        /// Carries the id chosen in Excluir(int) to the parameterless Excluir, which runs later as
        /// the confirmation callback.
        /// </summary>
        [CheckNull, Persist("_idArquivo")]
        private Int32 IdArquivo { get; set; }

        #endregion

        #region Métodos

        public void CarregarDados()
        {
            // Only the screen combo is bound here; the type combo and grid are rebound through the
            // ValueChanged handlers.
            cbxTela.DataBind();
        }

        private void PreencherCampos()
        {
            // An Id of 0 or less marks an unsaved file, so the text box is left unchanged.
            if (Arquivo.Id > 0)
            {
                txtArquivo.Text = Arquivo.DesArquivo;
            }
        }

        private void PreencherTipoArquivo()
        {
            Arquivo.DesArquivo = txtArquivo.Text;
            Arquivo.IdTipoArquivo = cbxTipoArquivo.SelectedValue.AsInt();
            // A new file starts visible; an existing file keeps its current visibility.
            if (Arquivo.Id <= 0)
                Arquivo.IsExibir = true;
        }

        public void SalvarArquivo()
        {
            PreencherTipoArquivo();
            IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();
            // Read before Salvar so the branch below reflects the state before saving; after an
            // insert, the success message is formatted with Arquivo.Id.
            Boolean isUpdate = Arquivo.Id > 0;

            arquivoFacade.Salvar(Arquivo);

            if (arquivoFacade.Resultado.IsSucesso)
            {
                // Updates show the facade's own result, while inserts show the success text filled
                // with the new Id.
                if (isUpdate)
                    ExibeMensagem(arquivoFacade.Resultado, true);
                else
                    ExibeMensagem(arquivoFacade.Resultado.Tipo, String.Format(Pridemex.Foundation.Core.Resource.ResourceMessages.Success, this.Arquivo.Id));

                Limpar();
                grvArquivo.DataBind();
            }
            else
            {
                ExibeMensagem(arquivoFacade.Resultado, true);
            }
        }

        private void Limpar()
        {
            // Only the entity and the text box are reset; both combo selections stay, so the grid
            // keeps showing the same type.
            Arquivo = null;
            txtArquivo.Text = string.Empty;
        }

        private void Excluir(Int32 id)
        {
            IdArquivo = id;

            // Passes the parameterless overload as the callback, so nothing is deleted unless the
            // user confirms.
            ExibeMensagemConfirmacao(DomainMessages.ConfirmarExclusao, Excluir);
        }

        private void Excluir()
        {
            IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();

            arquivoFacade.Excluir(IdArquivo);
            ExibeMensagem(arquivoFacade.Resultado, true);

            if (arquivoFacade.Resultado.IsSucesso)
            {
                Limpar();
                grvArquivo.DataBind();
            }
            else
                Arquivo = null;
        }

        /// <summary>
        /// Método para exibir ou ocultar o arquivo
        /// </summary>
        private void SetarExibicao(int id)
        {
            IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();

            // The grid is not rebound here, so a status cell shows its new color only on the next
            // bind.
            arquivoFacade.InverterExibicao(id);
            ExibeMensagem(arquivoFacade.Resultado, false);
        }
        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CarregarDados();
            }
        }

        protected void btnSalvarArquivo_Click(object sender, EventArgs e)
        {
            SalvarArquivo();
        }

        protected void cbxTela_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumTela>(null);
        }

        protected void cbxTela_ValueChanged(object sender, EventArgs e)
        {
            // Clears the old type before rebinding so that a type belonging to the previous screen
            // is not kept.
            cbxTipoArquivo.SelectedValue = null;
            cbxTipoArquivo.DataBind();
        }

        protected void cbxTipoArquivo_DataSearch(object sender, SearchEventArgs e)
        {
            ITipoArquivoFacade tipoArquivoFacade = FacadeFactory.Current.GetTipoArquivo();

            // Types are listed for the selected screen, so this depends on cbxTela having a value.
            e.DataSource = tipoArquivoFacade.ListarPorTela(cbxTela.SelectedValue.AsInt());
            ExibeMensagem(tipoArquivoFacade.Resultado, false);
        }

        protected void cbxTipoArquivo_ValueChanged(object sender, EventArgs e)
        {
            grvArquivo.DataBind();
        }

        protected void grvArquivo_DataSearch(object sender, SearchEventArgs e)
        {
            IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();
            // Rows are limited to the selected file type.
            e.DataSource = arquivoFacade.ListarPorTipoArquivo(cbxTipoArquivo.SelectedValue.AsInt());
        }

        protected void grvArquivo_DataSelecting(object sender, DataSelectEventArgs e)
        {
            int idArquivo = ConvertHelper.ToInt(e.KeyValue);

            IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();

            Arquivo = arquivoFacade.Obter(idArquivo);
            ExibeMensagem(arquivoFacade.Resultado, false);
            // Fills the form only when the loaded file has an Id greater than 0.
            PreencherCampos();
        }

        protected void grvArquivo_DataDeleting(object sender, DataDeleteEventArgs e)
        {
            int idArquivo = e.KeyValue.AsInt();

            Excluir(idArquivo);
        }

        /// <summary>
        /// Evento que é chamado quando o usuário aciona o comando da linha
        /// </summary>
        protected void grvArquivo_DataCommand(object sender, DataCommandEventArgs e)
        {
            int idArquivo = e.KeyValue.AsInt();

            SetarExibicao(idArquivo);
            
        }

        /// <summary>
        /// Evento que informa ao grid qual a cor da célula de status
        /// </summary>
        protected void grvArquivo_DataCellCreated(object sender, DataCellCreatedEventArgs e)
        {
            int idArquivo = ConvertHelper.ToInt(e.KeyValue);
            // Rows whose key converts to 0 or less get no status color.
            if (idArquivo > 0)
            {
                //Detecta qual coluna deve receber a cor
                if (e.Column.Name == "Status")
                {
                    // Loads the file once per status cell, so each grid bind makes one Obter call
                    // per row.
                    IArquivoFacade arquivoFacade = FacadeFactory.Current.GetArquivo();
                    Entities.Arquivo arquivo = arquivoFacade.Obter(idArquivo);

                    // The color depends only on the file's IsExibir flag.
                    e.Cell.BackColor = WebHelper.DefinirCorStatusArquivo(arquivo.IsExibir);
                }
            }

        }
        #endregion
    }
}
