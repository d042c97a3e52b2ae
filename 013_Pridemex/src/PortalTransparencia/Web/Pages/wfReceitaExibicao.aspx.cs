/*
 * Lists the files registered for the Receita screen in a tree list, with text search and download.
 * On the first request it loads the list through the facade, shows the facade result, and makes
 * the tree list query again. The data source event then supplies only the entries marked for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfReceitaExibicao : BasePage
    {
        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos { get; set; }

        [CheckNull]
        [Persist]
        protected PTArquivo Arquivo {get; set;}

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();
            Arquivos = facade.ListarPorTela(EnumTela.Receita);
           
            ExibeMensagem(facade.Resultado, false);
            
            // This has to run after Arquivos is assigned, because the DataSearch handler reads
            // Arquivos.
            tltArquivos.RaiseDataSearch();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do not query the facade again, so the handlers work with whatever Arquivos
            // already holds.
            if (!IsPostBack)
            {
                CarregarDados();
            }
        }
        
        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Entries with IsExibir false stay in Arquivos, but the tree list never shows them.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Exportacao)
        {   
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string filtro = txtPesquisa.Text;
            // The helper searches the list already loaded rather than calling the facade again.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.Receita, Arquivos,  filtro);
        }
    }
}
