/*
 * Loads the files for the Licitacoes screen once through a facade, keeps them in the Arquivos
 * property and shows the facade's result message. It then starts the tree list's data search,
 * which the custom data source answers with only the files flagged for display. The download
 * control's success event sends the Arquivo property and the chosen format to the download helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public class wfContratoAnexo : BasePage
    {
        protected global::System.Web.UI.UpdatePanel uppCadastroArquivo;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;
        protected TextBox txtPesquisa;
        protected Button btnPesquisar;
        protected TreeList tltArquivos;
        protected ucDownload ucFormatoDownload;
        protected CustomObjectDataSource customDataSource;

        [Persist]
        [CheckNull]
        protected IList<PTArquivo> Arquivos
        {
            get; set;
        }

        [Persist]
        [CheckNull]
        protected PTArquivo Arquivo
        {
            get; set;
        }

        
        private void CarregarDados()
        {            
            CarregarArquivos();
        }      

        private void CarregarArquivos()
        {
            var facade = FacadeFactory.Current.GetPTArquivo();
            // Replaces the whole list, which the data source handler filters later.
            Arquivos = facade.ListarPorTela(EnumTela.Licitacoes);
            base.ExibeMensagem(facade.Resultado, false);

            // Must run after Arquivos is assigned, because the search handler reads that list.
            this.tltArquivos.RaiseDataSearch();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is fetched only on the first request; postbacks use whatever Arquivos already
            // holds.
            if (!IsPostBack)
            {
                CarregarDados();
            }
        }

        #region TreeList
        protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
        {
            TreeListHelper.ExibicaoPadrao(e);
        }
        #endregion

        #region CustomDataSource

        protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
        {
            // Hidden files stay in Arquivos and are only left out here, when the data is bound.
            e.DataSource = Arquivos.Where(x => x.IsExibir).ToList();
        }
        #endregion
               
        #region UCs

        protected void ucFormatoDownload_Sucess(NewFramework.EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = null)
        {
            // Uses the Arquivo property, not a row from Arquivos.
            DownloadHelper.Download(Arquivo, formato);
        }       
        #endregion   

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {   
            var txt =this.txtPesquisa.Text;            
        }
    }
}
