/*
 * Shows the files registered for the "other information" screen and lets the user search and
 * download them. On the first request the page fetches the screen's files from the facade into
 * Arquivos, shows the facade's result message and triggers the tree list's data search. That
 * search is answered by customDataSource_DataSearch, which binds only files marked for display.
 * The search button passes the full list and the typed text to TreeListHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfOutrasInformacoesExibicao : BasePage
    {
        /// <summary>
        /// Holds every file returned for the screen, including those not marked for display.
        /// </summary>
        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos
        {
            get;
            set;
        }

        [CheckNull]
        [Persist]
        protected PTArquivo Arquivo
        {
            get;
            set;
        }

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();

            this.Arquivos = facade.ListarPorTela(EnumTela.OutrasInformacoes);
            this.ExibeMensagem(facade.Resultado, false);

            // Must run after Arquivos is assigned, because the search it raises reads that
            // property.
            this.tltArquivos.RaiseDataSearch();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this, so the list is not fetched from the facade again.
            if (!IsPostBack)
            {
                this.CarregarDados();
            }
        }

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Exportacao)
        {
            // Sends the file held in Arquivo in the chosen format; tipoRelatorio is not used here.
            DownloadHelper.Download(this.Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, System.EventArgs e)
        {
            string pesquisa = this.txtPesquisa.Text;

            TreeListHelper.Pesquisar(this.tltArquivos, EnumTela.OutrasInformacoes, this.Arquivos, pesquisa);
        }
    }
}
