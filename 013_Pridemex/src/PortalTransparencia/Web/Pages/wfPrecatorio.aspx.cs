/*
 * Lists the files registered for the Precatorios screen in a tree list, with a text search and a
 * download control. The list is fetched from the file facade on the first request only and kept in
 * Arquivos, which later postbacks reuse without fetching again. Filling the tree goes through
 * customDataSource_DataSearch, which hands it only the entries marked for display. The search
 * button passes the whole Arquivos list and the typed text to TreeListHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

using DevExpress.Web.ASPxRoundPanel;

using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public class wfPrecatorio : BasePage
    {
        #region Controles

        protected UpdatePanel uppCadastroArquivo;
        protected ASPxRoundPanel ASPxRoundPanel2;
        protected Pridemex.NewFramework.Web.Controls.TextBox txtPesquisa;
        protected Pridemex.NewFramework.Web.Controls.Button btnPesquisar;
        protected TreeList tltArquivos;
        protected ucDownload ucFormatoDownload;
        protected CustomObjectDataSource customDataSource;

        #endregion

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
            IPTArquivoFacade oXmlFacade = FacadeFactory.Current.GetPTArquivo();
            // Keeps only files tied to the Precatorios screen; customDataSource_DataSearch reads
            // this list.
            Arquivos = oXmlFacade.ListarPorTela(EnumTela.Precatorios);

            ExibeMensagem(oXmlFacade.Resultado, false);

            // Must run after Arquivos is assigned so the data-source handler binds the freshly
            // loaded list.
            tltArquivos.RaiseDataSearch();
        }

        #endregion

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip loading and work from the Arquivos already held.
            if (!IsPostBack)
                CarregarDados();
        }

        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Entries with IsExibir false are left out; ToList gives the tree a concrete list,
            // empty if nothing is shown.
            e.DataSource = Arquivos
                .Where(x => x.IsExibir)
                .ToList();
        }

        #endregion

        #region Download

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Exportacao)
        {
            DownloadHelper.Download(Arquivo, formato);
        }

        #endregion
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string strFiltro = txtPesquisa.Text;

            TreeListHelper.Pesquisar(tltArquivos, EnumTela.Precatorios, Arquivos, strFiltro);
        }
    }
}
