/*
 * Shows payroll expenses per employee for a chosen year and month, optionally narrowed by
 * department and employee, on a Web Forms page. On the first request it loads the year, employee
 * and department lists into persisted properties, binds the combos from them, and then applies any
 * filter passed in the query string. A search sets the IsPesquisar flag and rebinds the grid; the
 * grid's DataSearch handler reads that flag to decide between calling the payroll facade and
 * binding an empty list. The fetched rows stay in FolhasPagamento so the DETALHES command can
 * build an employee summary. Export first opens a format popup, and its success callback streams
 * the report built from the current filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using System.IO;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Web.Handlers;
using Pridemex.PortalTransparencia.Contract;
using System.Collections;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfFolhaPagamento : BasePage
    {
        #region Persistent Properties

        /// <summary>
        /// Read by gvwFolhaPagamento_DataSearch: while false, the grid binds an empty list instead
        /// of querying the facade.
        /// </summary>
        [Persist]
        private bool IsPesquisar
        { get; set; }

        /// <summary>
        /// Filled only on the first request; cbxExercicio_DataSearch reads it on later postbacks,
        /// so it depends on being persisted.
        /// </summary>
        [Persist, CheckNull]
        private IList<int> Exercicios
        { get; set; }

        /// <summary>
        /// Filled only on the first request and handed to cbxDepartamento on every rebind,
        /// including the one in Limpar.
        /// </summary>
        [Persist, CheckNull]
        private IList<EstruturaAdministrativa> EstruturasAdministrativas
        { get; set; }

        /// <summary>
        /// Source for the employee lookup, loaded once on the first request.
        /// </summary>
        [Persist, CheckNull]
        private IList<ServidorFolhaPagamento> Servidores
        { get; set; }

		/// <summary>
		/// Result of the last grid search, replaced on every grid rebind; ObterDetalhes finds rows
		/// in it by employee code.
		/// </summary>
		[Persist, CheckNull]
		private IList<FolhaPagamento> FolhasPagamento
		{ get; set; }
        #endregion

        #region Methods

        private void CarregarServidores()
        {
            IServidorFolhaPagamentoFacade facade = FacadeFactory.Current.GetServidorFolhaPagamento();

            this.Servidores = facade.Listar();

            // Reports the outcome of the listing call to the user without blocking the page.
            ExibeMensagem( facade.Resultado, false );
        }

        private void CarregarEstruturasAdministrativas()
        {
            this.EstruturasAdministrativas = EstruturaAdministrativaHelper.Listar();
        }

        private void PreencherFiltro()
        {
            // The month is left-padded to two digits, so month 3 prints as 03 ahead of the year.
            this.lblFiltro.Text = "DESPESAS COM FOLHA DE PAGAMENTO POR SERVIDOR NO PERÍODO DE " +
                cbxMes.SelectedValue.ToString().PadLeft(2, '0') + "/" + cbxExercicio.SelectedValue.AsInt();
        }

        private void PreencherExercicios()
        {
            this.Exercicios = FolhaPagamentoHelper.ListarExercicios();
        }

        private void ExportarDados( EnumExportFormat format )
        {
            // Uses the same four filters as the grid search, so the exported report matches what
            // the grid shows.
            var args = new FolhaPagamentoReportArgs
            {
                Ano = cbxExercicio.SelectedValue.AsInt(),
                Mes = cbxMes.SelectedValue.AsInt(),
                CodigoEstrutAdm = cbxDepartamento.SelectedValue.AsInt(),
                DescricaoEstrutAdm = cbxDepartamento.SelectedText,
                CodigoServidor = lksServidor.Key.AsInt(),
                Format = format
            };
            var folhaPagamentoRelatorioSet = FacadeFactory.Current.GetFolhaPagamentoRelatorio();
            Stream stream =  folhaPagamentoRelatorioSet.ObterRelFolhaPagamento( args );
            string extensao = PortalTransparencia.Core.StringHelper.Extensao( "FolhaPagamento", format );
            // The stream is copied to a byte array and sent with a file name whose extension comes
            // from the chosen format.
            DownloadHandler.OpenFile( stream.GetBytes(), extensao );

        }

        private void Pesquisar()
        {
            // Must be set before RaiseDataSearch, otherwise the grid handler binds an empty list.
            this.IsPesquisar = true;

            PreencherFiltro();

            this.gvwFolhaPagamento.FilterExpression = string.Empty;

            this.gvwFolhaPagamento.RaiseDataSearch();

            // Paging goes back to the first page after the rebind, so a new result never opens on
            // a stale page.
            this.gvwFolhaPagamento.PageIndex = 0;
        }

        private void Limpar()
        {
            this.IsPesquisar = false;

            // The department combo is rebound before its selection is cleared; year and month keep
            // their values.
            this.cbxDepartamento.DataBind();

            this.cbxDepartamento.SelectedValue = null;

            this.lksServidor.Key = null;

            this.lblFiltro.Text = string.Empty;

            // With IsPesquisar now false, this rebind empties the grid and disables the export
            // button.
            this.gvwFolhaPagamento.RaiseDataSearch();
        }

        private string ObterDetalhes( int codigo )
        {
            // Takes the first row of the last search result whose CodigoServidor matches the
            // clicked row.
            var item = FolhasPagamento.FirstOrDefault( x => x.CodigoServidor == codigo );
            var texto = "<b> Nome:</b> " + item.NomeServidor + " <br/><br/>\r\n                " +
                "<b> Data de Admissão:</b> " + item.DataAdmissao.ToShortDateString() + " <br/><br/>\r\n                " +
                "<b> Departamento:</b> " + item.DescricaoDepartamento + " <br/><br/>\r\n                " +
                "<b> Cargo/Função:</b> " + item.NomeCargoFuncao + " <br/><br/>";           
            return texto;
        }

        private void VerificarFiltro()
        {
            // The id encodes the filters at fixed positions: characters 3–6 year, 7–8 month, 9–18
            // department, 19–28 employee; the first three are not read, and an id shorter than 29
            // characters makes Substring throw.
            var id = Request.QueryString[ "id" ];

            if (id == null)
            {
                return;
            }

            var exercicio = Convert.ToInt32( id.Substring( 3, 4 ) );
            var mes = Convert.ToInt32(id.Substring(7, 2));
            // Ten-digit fields are zero-padded, so "0000000012" converts to 12.
            var codigoDepartamento = Convert.ToInt32(id.Substring(9, 10));
            var codigoServidor = Convert.ToInt32(id.Substring(19, 10));

            this.cbxExercicio.SelectedValue = exercicio;
            this.cbxMes.SelectedValue = mes;
            this.cbxDepartamento.SelectedValue = codigoDepartamento;
            lksServidor.Key = codigoServidor;
            // Runs the search at once, so a link carrying an id opens with the grid already
            // filled.
            Pesquisar();
        }
        #endregion

        #region EventHandlers

        #region Page

        protected void Page_Load( object sender, EventArgs e )
        {
            if ( !IsPostBack )
            {
                this.IsPesquisar = false;
                
                // The lists are loaded before the DataBind calls below because the DataSearch
                // handlers bind straight from these properties.
                this.PreencherExercicios();
                
                this.CarregarServidores();

                this.CarregarEstruturasAdministrativas();

                this.cbxExercicio.DataBind();
                this.cbxMes.DataBind();
                this.cbxDepartamento.DataBind();                

                if (Exercicios.Count > 0)
                {
                    this.cbxExercicio.SelectedIndex = 0;
                    // Index is the current month minus 2, floored at 0: in March the index is 1,
                    // and in January −1 is clamped to 0.
                    cbxMes.SelectedIndex = DateTime.Now.Month - 2 < 0 ? 0 : DateTime.Now.Month - 2;
                }
                // Called last, so a query-string filter overrides the default year and month
                // chosen above.
                VerificarFiltro();
            }
        }

        #endregion

        #region Cabecalho

        
        protected void cbxExercicio_DataSearch( object sender, SearchEventArgs e )
        {
            e.DataSource = this.Exercicios;
        }

        protected void cbxMes_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumMes>(null);
        }

        protected void cbxDepartamento_DataSearch( object sender, SearchEventArgs e )
        {
            e.DataSource = this.EstruturasAdministrativas;
        }

        #endregion

        protected void lksServidor_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = this.Servidores;
        }

        #region GridView

        protected void gvwFolhaPagamento_DataSearch( object sender, SearchEventArgs e )
        {
            // Reset on every rebind, so DETALHES and the export button always reflect the latest
            // bind.
            this.FolhasPagamento = new List<FolhaPagamento>();

            if ( this.IsPesquisar )
            {
                IFolhaPagamentoFacade facade = FacadeFactory.Current.GetFolhaPagamento();

                this.FolhasPagamento = facade.ListarServidor( cbxExercicio.SelectedValue.AsInt(), cbxMes.SelectedValue.AsInt(),
                    cbxDepartamento.SelectedValue.AsInt(), lksServidor.Key.AsInt() );
                
                ExibeMensagem(facade.Resultado, false);
            }

            e.DataSource = this.FolhasPagamento;

            // Export is only clickable on the client when the search returned at least one row.
            btnExportar.ClientEnabled = (this.FolhasPagamento.Count > 0);
        }       

        protected void gvwFolhaPagamento_DataCommand( object sender, DataCommandEventArgs e )
        {
            var index = e.IndexOrLevel;

            var commandType = e.CommandName;

            switch ( commandType )
            {
                case "DETALHES":
                    // Reads the employee code from the grid row at the command's index and shows
                    // the summary as an info message.
                    var codigo = this.gvwFolhaPagamento.GetField(index, "CodigoServidor").AsInt();

                    this.ExibeMensagem(EnumTipoResultado.Info, ObterDetalhes(codigo));
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Botões

        protected void btnPesquisar_Click( object sender, EventArgs e )
        {
            Pesquisar();
        }

        protected void btnLimpar_Click( object sender, EventArgs e )
        {
            Limpar();
        }
        
        protected void btnExportar_Click( object sender, EventArgs e )
        {
            int exercicio = cbxExercicio.SelectedValue.AsInt();
            int mes = cbxMes.SelectedValue.AsInt();
            int codEstrutAdm = cbxDepartamento.SelectedValue.AsInt();
            int codServidor = lksServidor.Key.AsInt();
            // The export link is built on the configured client URL, falling back to the current
            // request URL when that parameter's value is empty.
            Parametro param = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
            string url = param.Valor;

            if (url == string.Empty)
            {
                url = this.Request.Url.AbsoluteUri;
            }

            string codigoExportacao = DownloadHelper.ObterURIFolhaPagamento( url, exercicio, mes, codEstrutAdm, codServidor );

            // Only opens the format popup; the file itself is produced in
            // ucFormatoDownload_Sucess.
            this.ucFormatoDownload.ExibirPopUp( true, EnumTipoRelatorio.Exportacao, null, codigoExportacao );


        }

        /// <summary>
        /// Popup callback once a format is chosen; tipoRelatorio is not used and only the format
        /// reaches ExportarDados.
        /// </summary>
        protected void ucFormatoDownload_Sucess( EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = 0 )
        {
            ExportarDados( formato );
        }

        #endregion

        #endregion
    }
}
