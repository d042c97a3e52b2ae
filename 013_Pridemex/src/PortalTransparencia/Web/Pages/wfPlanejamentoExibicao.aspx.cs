/*
 * Code-behind for a page that shows the files of the Planejamento screen in a tree list. On the
 * first request it loads the files through the file facade and shows the facade's result message.
 * It then triggers a tree list search, whose data-source handler returns only the files marked for
 * display. The search button filters through a helper, and the download control sends Arquivo in
 * the chosen format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Domain.Core;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using DevExpress.Web.ASPxEditors;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfPlanejamentoExibicao : BasePage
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
            IPTArquivoFacade arquivoFacade = FacadeFactory.Current.GetPTArquivo();
            Arquivos = arquivoFacade.ListarPorTela(EnumTela.Planejamento);
            ExibeMensagem(arquivoFacade.Resultado, false);
            // Must run after Arquivos is assigned, because the search handler reads Arquivos.
            tltArquivos.RaiseDataSearch();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip reloading and keep the Arquivos already held.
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
            // Hides files with IsExibir false.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            // The tipoRelatorio argument is not used.
            DownloadHelper.Download(Arquivo, formato);
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            var texto = txtPesquisa.Text;
            // Passes the full unfiltered Arquivos list along with the typed text.
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.Planejamento, Arquivos, texto);
        }
    }
}
