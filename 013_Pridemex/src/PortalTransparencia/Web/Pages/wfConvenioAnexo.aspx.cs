/*
 * Lists the files registered for the Convenio screen in a tree list, and lets the user search them
 * and download one. On the first request the list is fetched once through the PTArquivo facade and
 * stored in Arquivos. The data source handler and the search button both work from that stored
 * list and do not call the facade again. Only files flagged IsExibir reach the grid through the
 * data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public class wfConvenioAnexo : BasePage
    {
        protected System.Web.UI.UpdatePanel uppCadastroArquivo;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;
        protected TextBox txtPesquisa;
        protected Button btnPesquisar;
        protected TreeList tltArquivos;
        protected ucDownload ucFormatoDownload;
        protected CustomObjectDataSource customDataSource;

        /// <summary>
        /// Holds the full list fetched in CarregarArquivos, including hidden files. The data source
        /// and search handlers read it without refetching, so it must be filled before they run.
        /// </summary>
        [Persist]
        [CheckNull]
        protected IList<PTArquivo> Arquivos { get; set; }

        [Persist]
        [CheckNull]
        protected PTArquivo Arquivo { get; set; }
        #region Métodos

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();
            Arquivos = facade.ListarPorTela(EnumTela.Convenio);
            // Reports the facade's outcome for the listing before the grid is asked to search
            // again.
            ExibeMensagem(facade.Resultado, false);
            tltArquivos.RaiseDataSearch();
        }

        #endregion

        #region Eventos da página

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the first request lets later postbacks, such as searches, work on
            // the list already in Arquivos.
            if (!IsPostBack)
                CarregarDados();
        }

        #endregion

        #region DataGrid
        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }


        #endregion

        #region DataSource
        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Drops files whose IsExibir is false. For example, a stored list of five with two
            // hidden gives the grid three.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }
        #endregion

        #region Download
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            // Uses the file held in Arquivo with the format picked in the download control.
            // tipoRelatorio plays no part here.
            DownloadHelper.Download(Arquivo, formato);
        }
        #endregion

        #region Botoes
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string pesquisa = txtPesquisa.Text;
            // The search is scoped to the Convenio screen, like the initial load, and is given the
            // full stored list.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.Convenio, Arquivos, pesquisa);
        }
        #endregion

    }
}
