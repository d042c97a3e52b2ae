/*
 * Lists the files registered for the Licitacoes screen in a tree list and lets the user search
 * them. On first load the facade list is stored in Arquivos, any result message is shown, and a
 * data search is raised. The custom data source then answers that search from Arquivos, and the
 * search button passes the same list to TreeListHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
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
    public partial class wfLicitacoesContratosExibicao : BasePage
    {
        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos { get; set; }

        [CheckNull]
        [Persist]
        protected PTArquivo Arquivo { get; set; }

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();

            // Only files tied to the Licitacoes screen are fetched; the data source and the search
            // both reuse this list.
            Arquivos = facade.ListarPorTela(EnumTela.Licitacoes);

            ExibeMensagem(facade.Resultado, false);
            // This must run after Arquivos is assigned, because the raised search reads it.
            tltArquivos.RaiseDataSearch();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is fetched only on the first request; postbacks rely on the stored Arquivos.
            if (!IsPostBack)
                CarregarDados();
        }

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Files whose IsExibir flag is false are left out of the grid.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string pesquisa = txtPesquisa.Text;

            TreeListHelper.Pesquisar(tltArquivos, EnumTela.Licitacoes, Arquivos, pesquisa);
        }
    }
}
