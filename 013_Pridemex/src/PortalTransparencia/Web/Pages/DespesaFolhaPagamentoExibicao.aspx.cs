/*
 * Shows the files registered for the payroll screen in a tree list. On first load it fetches them
 * through a facade, reports the facade's result and refreshes the grid. The grid's data source
 * then shows only entries flagged for display. The search button filters the same list by the
 * typed title, and the download handler exports one file in the chosen format.
 */
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfDespesaFolhaPagamentoExibicao : BasePage
    {
        #region Propriedades

        /// <summary>
        /// Filled once on first load; later postbacks for searching and grid binding read this list
        /// without fetching again.
        /// </summary>
        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos { get; set; }

        [CheckNull]
        [Persist]
        protected PTArquivo Arquivo { get; set; }

        #endregion

        #region Métodos

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            IPTArquivoFacade facade = FacadeFactory.Current.GetPTArquivo();
            this.Arquivos = facade.ListarPorTela(EnumTela.FolhaPagamento);
            this.ExibeMensagem(facade.Resultado, false);
            // The refresh comes after Arquivos is assigned, so the grid binds to the new list.
            this.tltArquivos.RaiseDataSearch();
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the reload, so a search result is not overwritten by a fresh fetch.
            if (!this.IsPostBack)
                this.CarregarDados();
        }

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Entries with IsExibir false are left out, and an empty list yields an empty grid.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            // The report type argument is ignored, so only the format decides the export.
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string titulo = this.txtPesquisa.Text;
            // The search gets the full stored list, not the list already filtered by IsExibir.
            TreeListHelper.Pesquisar(this.tltArquivos, EnumTela.FolhaPagamento, Arquivos, titulo);
        }
    }
}
