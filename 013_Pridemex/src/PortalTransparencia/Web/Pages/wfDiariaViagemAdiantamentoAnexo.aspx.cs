/*
 * Code-behind for a page that lists attachment files for one screen's travel-allowance advances.
 * On first load it fetches that screen's files through a facade, shows the facade's result
 * message, then asks the tree list to search. The data source's search handler gives the grid only
 * the files flagged for display. Both properties are persisted, so later postbacks reuse them for
 * searching and downloading.
 */
using System;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Contract;
using System.Collections.Generic;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Core.Aspect;
using System.Linq;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfDiariaViagemAdiantamentoAnexo : BasePage
    {
        [CheckNull]
        [Persist]
        protected IList<PTArquivo> Arquivos { get; set; }

        [CheckNull]
        [Persist]
        protected PTArquivo Arquivo { get; set; }

        #region Métodos

        private void CarregarDados()
        {
            CarregarArquivos();
        }

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();
            Arquivos = facade.ListarPorTela(EnumTela.DiariaViagemAdiantamento);
            ExibeMensagem(facade.Resultado, false);
            tltArquivos.RaiseDataSearch();
        }
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is loaded only on the first request; postbacks rely on the persisted list.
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
            // The filter runs on every search, so hidden files stay in Arquivos but never reach
            // the grid.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }

        protected void ucFormatoDownload_Sucess(NewFramework.EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Indefinido)
        {
            // The chosen format only controls the output; the file sent is the persisted Arquivo.
            DownloadHelper.Download(Arquivo, formato);
        }

        #endregion

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            string valor = txtPesquisa.Text;
            TreeListHelper.Pesquisar(tltArquivos, EnumTela.DiariaViagemAdiantamento, Arquivos, valor);
        }
    }
}
