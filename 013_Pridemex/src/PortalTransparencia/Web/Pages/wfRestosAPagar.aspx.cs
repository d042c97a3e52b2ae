/*
 * Shows the files attached to the RestosAPagar screen in a tree list, with search and download. On
 * the first request it loads the screen's files, shows the facade's result message and triggers
 * the tree list's data search. That search is served from the Arquivos list held on the page.
 * Arquivos and Arquivo are marked Persist, so later postbacks reuse them without querying again.
 */
using Pridemex.Foundation.Web;
using DevExpress.Web.ASPxRoundPanel;
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfRestosAPagar : BasePage
    {
        #region [ Propriedades ]

        [Persist, CheckNull]
        protected IList<PTArquivo> Arquivos { get; set; }

        [Persist, CheckNull]
        protected PTArquivo Arquivo { get; set; }

        #endregion

        #region [ Métodos ]

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            IPTArquivoFacade arquivoFacade = FacadeFactory.Current.GetPTArquivo();
            Arquivos = arquivoFacade.ListarPorTela(EnumTela.RestosAPagar);

            this.ExibeMensagem(arquivoFacade.Resultado, false);

            // This must run after Arquivos is assigned, because customDataSource_DataSearch reads
            // that list.
            tltArquivos.RaiseDataSearch();
        }

        #endregion

        #region [ Eventos da página ]

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                CarregarDados();
            }
        }

        #endregion

        #region [ Eventos da treelist Arquivos ]

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Only files flagged IsExibir reach the tree list.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        #endregion

        /// <summary>
        /// Downloads whatever Arquivo currently holds in the chosen format; the report type
        /// argument is not used.
        /// </summary>
        protected void ucFormatoDownload_Sucess(NewFramework.EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Indefinido)
        {
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string pesquisa = txtPesquisa.Text;

            // Searches the already loaded Arquivos with the typed text instead of reloading from
            // the facade.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.RestosAPagar, Arquivos, pesquisa);
        }
    }
}
