/*
 * Lists the files attached to the municipal legislation screen in a tree list, with text search
 * and download. On the first request it asks the file facade for that screen's files, keeps them
 * in the [Persist]-marked Arquivos property and asks the tree list to search. The tree list pulls
 * its rows through customDataSource_DataSearch, which shows only visible files. Search and
 * download events reuse the stored list and Arquivo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;

using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using System.Diagnostics;

namespace Pridemex.PortalTransparencia.Web.Pages
{
	public partial class wfLegislacaoMunicial : BasePage
	{
		#region propriedades
		/// <summary>
		/// Holds the full list from the facade, hidden entries included; the grid filters on
		/// IsExibir, while search receives this unfiltered list.
		/// </summary>
		[Persist]

		[CheckNull]
		protected IList<PTArquivo> Arquivos
		{
			get { return _Arquivos; }
			set { _Arquivos = value; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private IList<PTArquivo> _Arquivos;

		[Persist]

		[CheckNull]
		protected PTArquivo Arquivo
		{
			get { return _Arquivo; }
			set { _Arquivo = value; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private PTArquivo _Arquivo;
		#endregion

		private void CarregarDados()
		{
			this.CarregarArquivos();
		}

		#region privates
		/// <summary>
		/// Arquivos must be assigned before RaiseDataSearch, because the raised search reads it
		/// back in customDataSource_DataSearch.
		/// </summary>
		private void CarregarArquivos()
		{
			var facade = FacadeFactory.Current.GetPTArquivo();
			this.Arquivos = facade.ListarPorTela(EnumTela.LegislacaoMunicipal);
			this.ExibeMensagem(facade.Resultado, false);
			this.tltArquivos.RaiseDataSearch();
		}
		#endregion

		#region base
		protected void Page_Load(object sender, EventArgs e)
		{
			// Loads only on the first request; postbacks reuse the Arquivos kept on the page.
			if (!this.IsPostBack)
			{
				this.CarregarDados();
			}
		}			
		#endregion


		protected void tltArquivos_DataRowCreated(object sender, DataRowCreatedEventArgs e)
		{
			PortalTransparencia.Web.App_Util.TreeListHelper.ExibicaoPadrao(e);			
		}

		protected void customDataSource_DataSearch(object sender, SearchEventArgs e)
		{
			e.DataSource = this.Arquivos.Where(x => x.IsExibir).ToList();
		}

		/// <summary>
		/// Streams the current Arquivo in the chosen format; tipoRelatorio is accepted but not
		/// passed on.
		/// </summary>
		protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
		{
			DownloadHelper.Download(this.Arquivo, formato);
		}

		protected void btnPesquisar_Click(object sender, EventArgs e)
		{
			string texto = this.txtPesquisa.Text;
			TreeListHelper.Pesquisar(tltArquivos, EnumTela.LegislacaoMunicipal, this.Arquivos, texto);
		}
	}
}
