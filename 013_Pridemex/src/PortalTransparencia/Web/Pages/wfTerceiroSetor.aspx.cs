/*
 * Loads the files for the TerceiroSetor screen on the first request and shows them in a tree list
 * with a search box and a download control. CarregarArquivos stores the facade's list in Arquivos,
 * shows the facade result and then asks the tree list for data. The data source handler serves
 * that list, and search reads it again later.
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
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using DevExpress.Web.ASPxTreeList;


namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfTerceiroSetor : BasePage
    {
        #region Propriedades
        [CheckNull, Persist]
        protected IList<PTArquivo> Arquivos { get; set; }
        [CheckNull, Persist]
        protected PTArquivo Arquivo { get; set; }
        #endregion

        #region Métodos

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facadeArquivos = FacadeFactory.Current.GetPTArquivo();
            // The returned list is kept in Arquivos, which both the data source handler and the
            // search read.
            Arquivos = facadeArquivos.ListarPorTela(EnumTela.TerceiroSetor); 
            ExibeMensagem(facadeArquivos.Resultado);
            // Called only after Arquivos is assigned, so the refresh sees the newly loaded list.
            tltArquivos.RaiseDataSearch();
        }
        #endregion Métodos
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks such as the search click skip reloading and reuse the stored list.
            if (!IsPostBack)
            {
                CarregarDados();
            }
        }
        /// <summary>
        /// Ocorre na criação da linha
        /// </summary>
        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }
        #endregion Eventos

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Only entries with IsExibir set are shown, copied into a new list on each search.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }
        /// <summary>
        /// Verificar o tipo de formato selecionado e faz o download do arquivo
        /// </summary>
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = null)
        {
            // Sends the Arquivo property in the chosen format, not a row picked here.
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string expressao = txtPesquisa.Text;
            // Gets the full Arquivos list, not the IsExibir subset, and the search text as typed.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.TerceiroSetor, Arquivos, expressao);

        }
    }
}
