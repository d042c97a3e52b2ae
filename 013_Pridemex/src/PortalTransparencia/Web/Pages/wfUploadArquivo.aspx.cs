/*
 * Lets a user pick a screen, then a file type, then a file, and manage the items attached to that
 * file by uploading, downloading or deleting them. Each combo's ValueChanged clears the selections
 * below it and rebinds the next combo, whose DataSearch queries the facade with the upstream
 * selection. Choosing a file stores its id and rebinds the grid. Uploads save under that id, and
 * grid commands dispatch to a download or to a delete that needs confirmation.
 */
using System;
using System.Collections.Generic;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using DevExpress.Web.ASPxUploadControl;
using Pridemex.PortalTransparencia.Web.App_Util;
using System.IO;
using Pridemex.PortalTransparencia.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.Domain.Web;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    [Permit]
    public partial class wfUploadArquivo : MainPage
    {
        /// <summary>
        /// Set and read across separate requests. The id chosen in ExcluirArquivo(int) is read by
        /// ExcluirArquivo() only after the confirmation answer, and Upload reuses the same object.
        /// </summary>
        [Persist, CheckNull]
        private ArquivoItem ArquivoItem { get; set; }

        /// <summary>
        /// Set by cbxArquivo_ValueChanged. Upload reads it during a later upload request and does
        /// nothing while it is 0 or less.
        /// </summary>
        [Persist, CheckNull]
        private int IdArquivo { get; set; }

        #region Methods

        private void CarregarDados()
        {
            cbxTela.DataBind();
        }

        /// <summary>
        /// Operação de upload de arquivo.
        /// </summary>
        /// <param name="file">Arquivo que será feito upload.</param>
        private void Upload(UploadedFile file)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            if (IdArquivo > 0)
            {
                // Clears any id left on the shared item by ExcluirArquivo(int) before the save.
                ArquivoItem.Id = 0;
                ArquivoItem.IdArquivo = IdArquivo;
                // The client file name goes through FileNameCleaner and is mapped under
                // ~/Arquivos/, so the full server path is what gets stored.
                ArquivoItem.NomArquivoItem = Server.MapPath("~/Arquivos/" + UploadHelper.FileNameCleaner(file.FileName));

                facade.SalvarItem(ArquivoItem, file.FileContent);

                ExibeMensagem(facade.Resultado);
            }
        }

        private void ExcluirArquivo(int id)
        {
            ArquivoItem.Id = id;

            // Nothing is deleted yet. The parameterless overload runs as the callback only if the
            // user confirms.
            ExibeMensagemConfirmacao(PortalTransparenciaMessages.ConfirmaExclusaoArquivoAnexado, ExcluirArquivo);
        }

        /// <summary>
        /// Operação de exclusão de arquivo.
        /// </summary>
        private void ExcluirArquivo()
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            // The item is removed by the id stored earlier, along with the mapped Arquivos folder.
            // The grid is rebound afterwards so the removed row disappears.
            facade.ExcluirItem(ArquivoItem.Id, Server.MapPath("~/Arquivos/"));

            ExibeMensagem(facade.Resultado, true);

            grvArquivo.DataBind();
        }

        /// <summary>
        /// Operação de download de arquivo.
        /// </summary>
        /// <param name="id">Id do arquivo.</param>
        private void Download(int id)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            ArquivoItem arquivo = facade.ObterItem(id);

            ExibeMensagem(facade.Resultado);

            string caminho = arquivo != null ? Server.MapPath("~/Arquivos/") + arquivo.NomArquivoItem : null;

            // A missing record and a missing file on disk both end in the same ArquivoDeletado
            // error, and the grid is not rebound here.
            if (arquivo != null && File.Exists(caminho))
            {
                DownloadHelper.Download(caminho);
            }
            else
            {
                ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado.Erro, PortalTransparenciaMessages.ArquivoDeletado);
            }
        }

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.CarregarDados();
            }
        }

        protected void cbxTela_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            // The screen choices come from the EnumTela values.
            e.DataSource = EnumHelper.GetList<EnumTela>();
        }

        protected void cbxTela_ValueChanged(object sender, EventArgs e)
        {
            // Both downstream selections are cleared before the type list is rebound for the new
            // screen.
            cbxTipoArquivo.SelectedValue = null;
            cbxArquivo.SelectedValue = null;
            cbxTipoArquivo.DataBind();
        }

        protected void cbxTipoArquivo_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            ITipoArquivoFacade facade = FacadeFactory.Current.GetTipoArquivo();

            // Uses the screen currently selected in cbxTela.
            IList<TipoArquivo> list = facade.ListarPorTela(cbxTela.SelectedValue.AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = list;
        }

        protected void cbxTipoArquivo_ValueChanged(object sender, EventArgs e)
        {
            cbxArquivo.SelectedValue = null;
            cbxArquivo.DataBind();
        }

        protected void cbxArquivo_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            IList<Entities.Arquivo> list = facade.ListarPorTipoArquivo(cbxTipoArquivo.SelectedValue.AsInt());

            ExibeMensagem(facade.Resultado);

            e.DataSource = list;
        }

        protected void cbxArquivo_ValueChanged(object sender, EventArgs e)
        {
            // Storing the id here is what lets Upload run. The grid is then rebound to list this
            // file's items.
            this.IdArquivo = cbxArquivo.SelectedValue.AsInt();

            grvArquivo.DataBind();
        }
        
        protected void grvArquivo_DataSearch(object sender, Pridemex.NewFramework.Web.Controls.SearchEventArgs e)
        {
            IArquivoFacade facade = FacadeFactory.Current.GetArquivo();

            IList<ArquivoItem> list = facade.ListarPorArquivo(cbxArquivo.SelectedValue.AsInt());

            // The grid is rebound on every load of its panel: a success here would replace a
            // pending confirmation (and its command) before the answer is handled.
            ExibeMensagem(facade.Resultado, false);

            e.DataSource = list;
        }

        protected void grvArquivo_DataCommand(object sender, Pridemex.NewFramework.Web.Controls.DataCommandEventArgs e)
        {
            int id = e.KeyValue.AsInt();

            // Unknown command names are ignored.
            switch (e.CommandName)
            {
                case "EXCLUIR":
                    ExcluirArquivo(id);
                    break;
                case "DOWNLOAD":
                    Download(id);
                    break;
                default:
                    break;
            }
        }

        protected void uppGridArquivo_Load(object sender, EventArgs e)
        {
            grvArquivo.DataBind();
        }

        protected void upcArquivo_FileUploadComplete(object sender, FileUploadCompleteEventArgs e)
        {
            // Called for each completed upload. The file is attached to the arquivo chosen in
            // cbxArquivo, which is held in IdArquivo.
            Upload(e.UploadedFile);
        }

        #endregion
    }
}
