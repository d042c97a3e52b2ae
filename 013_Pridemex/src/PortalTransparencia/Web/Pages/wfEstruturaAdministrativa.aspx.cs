/*
 * Code-behind for a page that lists the files registered for the administrative-structure screen
 * in a tree list, with text search and download. The first request fetches the files once and
 * keeps them in a persisted property. Postback handlers filter or search that stored list rather
 * than fetching it again. Downloads export the persisted Arquivo in the format the download
 * control reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Web.App_Util;

namespace Pridemex.PortalTransparencia.Web.Pages
{

    public partial class wfEstruturaAdministrativa : BasePage
    {
        #region P R O P R I E D A D E S
        /// <summary>
        /// Postback handlers read this list without reloading it, so it is filled only in
        /// CarregarArquivos.
        /// </summary>
        [Persist]
        [CheckNull]
        protected IList<PTArquivo> Arquivos
        {
            get;
            set;
        }

        [Persist]
        [CheckNull]
        protected PTArquivo Arquivo
        {
            get;
            set;
        }
        #endregion

        #region L O A D
        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            IPTArquivoFacade _facadeArquivo = FacadeFactory.Current.GetPTArquivo();

            Arquivos = _facadeArquivo.ListarPorTela(EnumTela.EstruturaAdministrativa);

            ExibeMensagem(_facadeArquivo.Resultado, false);

            // The refresh runs after Arquivos is assigned, so the tree list sees the newly fetched
            // files.
            tltArquivos.RaiseDataSearch();
        }
        #endregion

        #region E V E N T S
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the fetch and rely on the stored Arquivos.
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
            // Only files with IsExibir true are bound, as a new list on each search.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Exportacao)
        {
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            var pesquisa = txtPesquisa.Text;

            // The search runs over the full stored list, not over the subset currently bound.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.EstruturaAdministrativa, Arquivos, pesquisa);
        }
        #endregion
    }
}
