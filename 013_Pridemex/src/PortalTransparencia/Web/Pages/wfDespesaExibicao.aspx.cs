/*
 * Shows the files registered for the expense screen in a tree list, lets the user filter them by
 * text and download a file in a chosen format. On the first request the file list is fetched
 * through the facade into Arquivos, and the tree list is then asked to refresh.
 * customDataSource_DataSearch supplies the rows and keeps only files with IsExibir set. The search
 * button and the download handler also work from the stored Arquivos and Arquivo properties and do
 * not query the facade again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public class wfDespesaExibicao : BasePage
    {
        #region Controles
        protected global::System.Web.UI.UpdatePanel uppCadastroArquivo;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;
        protected global::Pridemex.NewFramework.Web.Controls.TextBox txtPesquisa;
        protected global::Pridemex.NewFramework.Web.Controls.Button btnPesquisar;
        protected global::Pridemex.NewFramework.Web.Controls.TreeList tltArquivos;
        protected ucDownload ucFormatoDownload;
        protected global::Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSource;
        #endregion

        #region Propriedades
        [Persist, CheckNull]
        protected IList<PTArquivo> Arquivos { get; set; }
        [Persist, CheckNull]
        protected PTArquivo Arquivo { get; set; }
        #endregion

        #region Métodos        
        private void CarregarDados()
        {
            // carrega informações iniciais
            this.CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            // recupera lista de arquivos
            IPTArquivoFacade facade = FacadeFactory.Current.GetPTArquivo();
            // Only EnumTela.Despesa files are requested, and the same screen value is passed when
            // searching.
            this.Arquivos = facade.ListarPorTela(EnumTela.Despesa);
            // The facade result message is shown even when the list loads normally.
            this.ExibeMensagem(facade.Resultado, false);

            // carrega lista ordenada
            this.tltArquivos.RaiseDataSearch();
        }
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // carrega informações iniciais
            if (!this.IsPostBack)
            {
                // Later postbacks reuse the stored list and do not reload it.
                this.CarregarDados();
            }
        }

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            // preenche status dos arquivos
            TreeListHelper.ExibicaoPadrao(e);
        }

        /// <summary>
        /// Evento chamado ao carregar os dados que serão preenchidos na tabela de arquivos.
        /// </summary>
        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // The filter runs each time data is requested, so Arquivos still holds the hidden
            // files, and ToList returns a new list on every call.
            e.DataSource = this.Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            // Only the chosen format is passed on, and the file sent is whatever Arquivo holds at
            // that moment.
            DownloadHelper.Download(this.Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            // recebe filtro recuperado
            string filtro = this.txtPesquisa.Text;
            // The search runs over the in-memory Arquivos list with the typed text, with no new
            // facade call.
            TreeListHelper.Pesquisar(this.tltArquivos, EnumTela.Despesa, this.Arquivos, filtro);
        }
        #endregion
    }
}
