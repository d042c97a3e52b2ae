/*
 * Shows a payroll listing for a chosen year, month, department and server, with a detail pop-up
 * per row and report export. On the first request Page_Load sets grid column visibility from the
 * salary-display parameter, loads the year, server and department lists into properties, binds the
 * combos, and may fill the filters from the "id" query string and search. Later handlers read
 * those properties: the combos' DataSearch handlers return them, and the grid's result is kept in
 * FolhasPagamento for the DETALHES command. IsPesquisar decides whether the grid's DataSearch
 * queries the façade or binds an empty list. Export goes through the ucFormatoDownload pop-up,
 * whose success callback builds the report.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.ReportSet;
using Pridemex.PortalTransparencia.Web.Handlers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfFolhaPagamentoServidor : BasePage
    {
        #region Atributos

        /// <summary>
        /// Read by gvwFolhaPagamento_DataSearch: true after Pesquisar so the grid queries payroll,
        /// false on first load and after Limpar so the grid binds an empty list.
        /// </summary>
        [Persist]
        private Boolean IsPesquisar { get; set; }

        [Persist]
        [CheckNull]
        private IList<Int32> Exercicios { get; set; }

        [Persist]
        [CheckNull]
        private IList<EstruturaAdministrativa> EstruturasAdministrativas { get; set; }

        [Persist]
        [CheckNull]
        private IList<ServidorFolhaPagamento> Servidores { get; set; }

        /// <summary>
        /// Last grid result, replaced with a new list on every grid DataSearch and searched by
        /// ObterDetalhes, so details come from the rows most recently bound.
        /// </summary>
        [Persist]
        [CheckNull]
        private IList<FolhaPagamento> FolhasPagamento { get; set; }

        #endregion Atributos

        #region Eventos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                IsPesquisar = false;

                // Column visibility depends only on parameters, not on the filters, so it is set
                // once before binding.
                DesativarColunas();
                PreencherExercicios();
                CarregarServidores();
                CarregarEstruturasAdministrativas();

                // The lists must be loaded before these DataBind calls because the combos'
                // DataSearch handlers hand those properties to the controls.
                cbxExercicio.DataBind();
                cbxMes.DataBind();
                cbxDepartamento.DataBind();

                // With no years available, no default selection is made and the query-string
                // filter is not applied.
                if (Exercicios.Count > 0)
                {
                    cbxExercicio.SelectedIndex = 0;
                    // The index is the current month minus two, clamped at zero: in March (3)
                    // index 1 is selected, in January or February index 0. It counts into the
                    // order returned by EnumHelper.GetList<EnumMes>().
                    cbxMes.SelectedIndex = DateTime.Now.Month - 2 < 0 ? 0 : DateTime.Now.Month - 2;
                    VerificarFiltro();
                }
            }
        }


        protected void cbxExercicio_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = Exercicios;
        }

        protected void cbxMes_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumMes>();
        }

        protected void cbxDepartamento_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = EstruturasAdministrativas;
        }

        protected void lksServidor_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = Servidores;
        }

        protected void gvwFolhaPagamento_DataSearch(Object sender, SearchEventArgs e)
        {
            // Starts from an empty list so that, when no search is active, the grid binds no rows
            // and export is disabled.
            FolhasPagamento = new List<FolhaPagamento>();

            if (IsPesquisar)
            {
                IFolhaPagamentoFacade Façade = FacadeFactory.Current.GetFolhaPagamento();
                // Filter values are converted with AsInt; the server filter comes from the linked
                // search key rather than a combo.
                FolhasPagamento = Façade.ListarServidor(cbxExercicio.SelectedValue.AsInt(), cbxMes.SelectedValue.AsInt(), cbxDepartamento.SelectedValue.AsInt(), lksServidor.Key.AsInt());
                ExibeMensagem(Façade.Resultado);
            }

            e.DataSource = FolhasPagamento;
            // Export is clickable on the client only when the bound list has rows.
            btnExportar.ClientEnabled = FolhasPagamento.Count > 0;
        }

        protected void gvwFolhaPagamento_DataCommand(Object sender, DataCommandEventArgs e)
        {
            Int32 indexRow = e.IndexOrLevel;

            switch (e.CommandName)
            {
                case "DETALHES":
                    // The server code is read from the clicked row and used to find the full
                    // record in FolhasPagamento; the HTML from ObterDetalhes is shown as an info
                    // message.
                    Int32 codigo = gvwFolhaPagamento.GetField(indexRow, "CodigoServidor").AsInt();
                    ExibeMensagem(EnumTipoResultado.Info, ObterDetalhes(codigo));
                    break;
            }
        }

        protected void btnPesquisar_Click(Object sender, EventArgs e)
        {
            Pesquisar();
        }

        protected void btnLimpar_Click(Object sender, EventArgs e)
        {
            Limpar();
        }

        protected void btnExportar_Click(Object sender, EventArgs e)
        {
            Int32 ano = cbxExercicio.SelectedValue.AsInt();
            Int32 mes = cbxMes.SelectedValue.AsInt();
            Int32 codigoEstruturaAdministrativa = cbxDepartamento.SelectedValue.AsInt();
            Int32 codigoServidor = lksServidor.Key.AsInt();

            // The base address for the download link comes from the URLCliente parameter; an empty
            // value falls back to the absolute URL of the current request.
            Parametro parametroUrlSite = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
            String URIAtual = parametroUrlSite.Valor;
            if (URIAtual == "")
            {
                URIAtual = Request.Url.AbsoluteUri;
            }

            String URI = App_Util.DownloadHelper.ObterURIFolhaPagamentoServidor(URIAtual, ano, mes, codigoEstruturaAdministrativa, codigoServidor);

            // Only the pop-up is shown here; the file is produced when the control raises its
            // success event and ucFormatoDownload_Sucess calls ExportarDados.
            ucFormatoDownload.ExibirPopUp(true, EnumTipoRelatorio.Exportacao, null, URI);
        }

        /// <summary>
        /// tipoRelatorio is not used; only the chosen format is passed on.
        /// </summary>
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = null)
        {
            ExportarDados(formato);
        }
        #endregion Eventos

        #region Métodos

        private void CarregarServidores()
        {
            IServidorFolhaPagamentoFacade Façade = FacadeFactory.Current.GetServidorFolhaPagamento();
            Servidores = Façade.Listar();
            ExibeMensagem(Façade.Resultado);
        }

        private void CarregarEstruturasAdministrativas()
        {
            EstruturasAdministrativas = EstruturaAdministrativaHelper.Listar();
        }


        private void PreencherFiltro()
        {
            // The month value is left-padded to two digits, so month 3 appears as "03" before the
            // slash and the year.
            lblFiltro.Text = "DESPESAS COM FOLHA DE PAGAMENTO POR SERVIDOR NO PERÍODO DE " + cbxMes.SelectedValue.ToString().PadLeft(2, '0') + "/" + cbxExercicio.SelectedValue.AsInt();
        }

        private void PreencherExercicios()
        {
            Exercicios = FolhaPagamentoHelper.ListarExercicios();
        }

        private void ExportarDados(EnumExportFormat format)
        {
            // Report arguments are read from the current filter controls at export time, not from
            // the rows of the grid's last search.
            FolhaPagamentoReportArgs args = new FolhaPagamentoReportArgs
            {
                Ano = cbxExercicio.SelectedValue.AsInt(),
                Mes = cbxMes.SelectedValue.AsInt(),
                CodigoEstrutAdm = cbxDepartamento.SelectedValue.AsInt(),
                DescricaoEstrutAdm = cbxDepartamento.SelectedText,
                CodigoServidor = lksServidor.Key.AsInt(),
                Format = format
            };

            Parametro parametroPermTipExibSalario = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            // The TipoExibicaoSalario parameter text is converted to the enum and picks which of
            // four report sets renders the file, the same modes that drive DesativarColunas.
            EnumTipoExibicaoSalario tipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametroPermTipExibSalario.Valor);
            
            System.IO.Stream stream = null;
            String filename;
            switch (tipoExibicaoSalario)
            {
                case EnumTipoExibicaoSalario.Todos:
                    IFolhaPagamentoSalarioReportSet folhaPgtoSalario = FacadeFactory.Current.GetFolhaPagamentoSalarioRelatorio();
                    stream = folhaPgtoSalario.ObterRelFolhaPagamentoSalario(args); break;
                case EnumTipoExibicaoSalario.SalarioBase:
                    IFolhaPagamentoSalarioBaseReportSet folhaPtgoSalatioBase = FacadeFactory.Current.GetFolhaPagamentoSalarioBaseRelatorio();
                    stream = folhaPtgoSalatioBase.ObterRelFolhaPagamentoSalarioBase(args); break;
                case EnumTipoExibicaoSalario.SalarioLiquido:
                    IFolhaPagamentoSalarioLiquidoReportSet folhaPgtoSalarioLiquido = FacadeFactory.Current.GetFolhaPagamentoSalarioLiquidoRelatorio();
                    stream = folhaPgtoSalarioLiquido.ObterRelFolhaPagamentoSalarioLiquido(args); break;
                case EnumTipoExibicaoSalario.SalarioBruto:
                    IFolhaPagamentoSalarioBrutoReportSet folhaPgtoSalarioBruto = FacadeFactory.Current.GetFolhaPagamentoSalarioBrutoRelatorio();
                    stream = folhaPgtoSalarioBruto.ObterRelFolhaPagamentoSalarioBruto(args); break;
            }
            // The file name is built from "FolhaPagamento" and the chosen format; the report
            // stream is read into bytes and handed to DownloadHandler.
            filename = PortalTransparencia.Core.StringHelper.Extensao("FolhaPagamento", format);
            DownloadHandler.OpenFile(stream.GetBytes(), filename);
        }

        private void Pesquisar()
        {
            // The flag must be set before RaiseDataSearch, otherwise the grid handler would bind
            // an empty list.
            IsPesquisar = true;
            PreencherFiltro();
            // Clears any grid-side filter so the new result is shown unfiltered; the page index is
            // reset to the first page after the search.
            gvwFolhaPagamento.FilterExpression = String.Empty;
            gvwFolhaPagamento.RaiseDataSearch();
            gvwFolhaPagamento.PageIndex = 0;
        }

        private void Limpar()
        {
            // Clearing the flag before raising the search makes the grid bind an empty list and
            // disables export; year and month selections are left as they are.
            IsPesquisar = false;

            cbxDepartamento.DataBind();
            cbxDepartamento.SelectedValue = null;
            lksServidor.Key = null;
            lblFiltro.Text = String.Empty;

            gvwFolhaPagamento.RaiseDataSearch();
        }

        private String ObterDetalhes(Int32 codigo)
        {
            // Takes the first row whose CodigoServidor matches; the HTML built below is shown
            // inside the message box.
            FolhaPagamento folhaPgto = FolhasPagamento.Where(x => x.CodigoServidor == codigo).FirstOrDefault();
            string detalhes = @"<b> Nome:</b> " + folhaPgto.NomeServidor + @" <br/><br/>
                <b> Data de Admissão:</b> " + folhaPgto.DataAdmissao.ToShortDateString() + @" <br/><br/>
                <b> Departamento:</b> " + folhaPgto.DescricaoDepartamento + @" <br/><br/>
                <b> Cargo/Função:</b> " + folhaPgto.NomeCargoFuncao + @" <br/><br/>";

            Parametro parametroPermTipExibSalario = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            EnumTipoExibicaoSalario tipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametroPermTipExibSalario.Valor);

            if (tipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || tipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioBase)
            {
                detalhes += @"<b> Valor Base:</b> " + folhaPgto.ValorBase.ToString("c2") + @" <br/><br/>";
            }

            if (tipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || tipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioBruto)
            {
                detalhes += @"<b> Valor Bruto:</b> " + folhaPgto.ValorBruto.ToString("c2") + @" <br/><br/>";
            }

            Parametro parametroPermitirExibAdiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento);
            String permExibAdiantamento = parametroPermitirExibAdiantamento.Valor;
            if (permExibAdiantamento.ToString() == "S")
            {
                detalhes += @"<b> Valor Adiantamento:</b> " + folhaPgto.ValorAdiantamento.ToString("c2") + @" <br/><br/>";
            }

            if (tipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || tipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioLiquido)
            {
                detalhes += @"<b> Valor Líquido:</b> " + folhaPgto.ValorLiquido.ToString("c2") + @" <br/><br/>";
            }  

            return detalhes;
        }

        private void DesativarColunas()
        {
            // All four value columns are hidden first, and only those allowed by the parameters
            // are shown again; a mode not listed in the switch leaves the three salary columns
            // hidden.
            gvwFolhaPagamento.Columns["ValorBase"].Visible = false;
            gvwFolhaPagamento.Columns["ValorLiquido"].Visible = false;
            gvwFolhaPagamento.Columns["ValorBruto"].Visible = false;
            gvwFolhaPagamento.Columns["ValorAdiantamento"].Visible = false;

            Parametro parametroPermTipExibSalario = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            EnumTipoExibicaoSalario tipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametroPermTipExibSalario.Valor);

            switch (tipoExibicaoSalario)
            {
                case EnumTipoExibicaoSalario.Todos:
                    gvwFolhaPagamento.Columns["ValorBase"].Visible = true;
                    gvwFolhaPagamento.Columns["ValorLiquido"].Visible = true;
                    gvwFolhaPagamento.Columns["ValorBruto"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioBase:
                    gvwFolhaPagamento.Columns["ValorBase"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioLiquido:
                    gvwFolhaPagamento.Columns["ValorLiquido"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioBruto:
                    gvwFolhaPagamento.Columns["ValorBruto"].Visible = true;
                    break;
            }

            Parametro parametroPermitirExibAdiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento);
            String permExibAdiantamento = parametroPermitirExibAdiantamento.Valor;
            // The advance column does not depend on the salary mode and is shown only when the
            // parameter text is exactly "S".
            if (permExibAdiantamento.ToString() == "S")
            {
                gvwFolhaPagamento.Columns["ValorAdiantamento"].Visible = true;
            }
        }

        private void VerificarFiltro()
        {
            // "id" holds all four filters as fixed-width digits; without it the page keeps its
            // defaults and does not search.
            String querystring = Request.QueryString["id"];

            if (querystring == null)
                return;

            // Obtem os valores de cada filtro separadamente na query String.
            Int32 intAno = Convert.ToInt32(querystring.Substring(3, 4));
            // After three skipped leading characters the layout is: characters 3–6 year (4), 7–8
            // month (2), 9–18 department code (10), 19–28 server code (10), so the string needs at
            // least 29 characters; for example "05" at positions 7–8 becomes month 5.
            Int32 intMes = Convert.ToInt32(querystring.Substring(7, 2));
            Int32 codigoDepartamento = Convert.ToInt32(querystring.Substring(9, 10));
            Int32 codigoServidor = Convert.ToInt32(querystring.Substring(19, 10));


            // The parsed values go into the controls because Pesquisar, export and the detail
            // command all read the filters from the controls, not from these locals.
            cbxExercicio.SelectedValue = intAno;
            cbxMes.SelectedValue = intMes;
            cbxDepartamento.SelectedValue = codigoDepartamento;
            lksServidor.Key = codigoServidor;

            Pesquisar();
        }
        #endregion Métodos
    }
}
