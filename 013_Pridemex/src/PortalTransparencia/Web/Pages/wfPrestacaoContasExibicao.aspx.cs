/*
 * Lists the files tied to EnumTela.PrestacaoContas: on the first request it fetches them through
 * the file facade, shows the facade's result message and keeps the list in persisted page state.
 * The tree list then reads that state through the data source's search event, and the search
 * button and download control work from the same state.
 */
namespace Pridemex.PortalTransparencia.Web.Pages
{
	using Pridemex.Foundation.Core.Aspect;
	using Pridemex.Foundation.Web;
	using Pridemex.NewFramework;
	using Pridemex.NewFramework.Web.Controls;
	using Pridemex.PortalTransparencia.Contract;
	using Pridemex.PortalTransparencia.Entities;
	using Pridemex.PortalTransparencia.Web.App_Util;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;

	public class wfPrestacaoContasExibicao : BasePage
	{
		protected System.Web.UI.UpdatePanel uppCadastroArquivo;
		protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel ASPxRoundPanel2;
		protected Pridemex.NewFramework.Web.Controls.TextBox txtPesquisa;
		protected Pridemex.NewFramework.Web.Controls.Button btnPesquisar;
		protected Pridemex.NewFramework.Web.Controls.TreeList tltArquivos;
		protected ucDownload ucFormatoDownload;
		protected Pridemex.NewFramework.Web.Controls.CustomObjectDataSource customDataSource;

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

		private void CarregarDados()
		{
			CarregarArquivos();
		}

		private void CarregarArquivos()
		{
			IPTArquivoFacade pTArquivo = FacadeFactory.Current.GetPTArquivo();
			// Persisted so that postbacks reuse the list without fetching again, since Page_Load
			// loads only when the request is not a postback.
			this.Arquivos = pTArquivo.ListarPorTela(EnumTela.PrestacaoContas);
			base.ExibeMensagem(pTArquivo.Resultado, false);
			// Raises customDataSource_DataSearch, so Arquivos must be assigned before this call.
			this.tltArquivos.RaiseDataSearch();
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.IsPostBack)
			{
				this.CarregarDados();
			}
		}

		protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
		{
			TreeListHelper.ExibicaoPadrao(e);
		}

		protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
		{
			// Binds only files with IsExibir set; the others stay in Arquivos.
			IList<PTArquivo> list = this.Arquivos.Where<PTArquivo>(x => x.IsExibir).ToList<PTArquivo>();
			e.DataSource = list;
		}

		protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
		{
			// Downloads the file held in Arquivo in the chosen format; tipoRelatorio is not used.
			DownloadHelper.Download(this.Arquivo, formato);
		}

		protected void btnPesquisar_Click(object sender, EventArgs e)
		{
			string textToFind = this.txtPesquisa.Text;
			// Searches the persisted list rather than calling the facade again.
			TreeListHelper.Pesquisar(this.tltArquivos, EnumTela.PrestacaoContas, this.Arquivos, textToFind);
		}
	}
}
