/*
 * Lists payroll expenses grouped by job/function for a chosen year, month and optional
 * job/function, with a per-row detail message and a report export. The persisted list properties
 * feed the combo boxes, the linked search and the grid. Searching sets IsPesquisar and raises the
 * grid's DataSearch, and that handler is where the facade is actually queried. The
 * TipoExibicaoSalario parameter decides which value columns, detail lines and report set are used,
 * so the grid, the details and the export show the same amounts. Export is two-step: a button
 * opens the download popup, and its success callback builds the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using DevExpress.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Report.ReportSet;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Web.Handlers;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfFolhaPagamentoCargoFuncao : BasePage
    {
        #region Propriedades
        /// <summary>
        /// Gates the grid's data search: while false, the grid binds to an empty list. A first load
        /// and Limpar both show nothing until a search sets it true.
        /// </summary>
        private Boolean IsPesquisar
        {
            [Persist]
            get;
            [Persist]
            set;
        }

        /// <summary>
        /// Data source for cbxExercicio. Page_Load only picks a default year and month, and applies
        /// a query-string filter, when this holds at least one year.
        /// </summary>
        [CheckNull]
        private IList<Int32> Exercicios
        {
            [Persist]
            get;
            [Persist]
            set;
        }

        [CheckNull]
        private IList<EstruturaAdministrativa> EstruturasAdministrativas
        {
            [Persist]
            get;
            [Persist]
            set;
        }

        /// <summary>
        /// Data source for the lksCargoFuncao linked search, loaded once on the first request.
        /// </summary>
        [CheckNull]
        private IList<CargoFuncao> CargosFuncao
        {
            [Persist]
            get;
            [Persist]
            set;
        }

        /// <summary>
        /// Rows of the last grid search. ObterDetalhes looks rows up here, so details come from the
        /// most recent search rather than from a fresh query.
        /// </summary>
        [CheckNull]
        private IList<FolhaPagamento> FolhasPagamento
        {
            [Persist]
            get;
            [Persist]
            set;
        }
        #endregion Propriedades

        #region Métodos
        private void CarregarCargosFuncao()
        {
            CargosFuncao = CargoFuncaoHelper.Listar();
        }

        private void CarregarEstruturasAdministrativas()
        {
            EstruturasAdministrativas = EstruturaAdministrativaHelper.Listar();
        }
        
        private void PreencherFiltro()
        {
            // The month is padded to two digits, so month 3 of year 2020 gives the suffix
            // "03/2020".
            lblFiltro.Text = "DESPESAS COM FOLHA DE PAGAMENTO POR CARGO/FUNÇÃO NO PERÍODO DE " + cbxMes.SelectedValue.ToString().PadLeft(2, '0') + "/"+ cbxExercicio.SelectedValue.AsInt();
        }

        private void PreencherExercicios()
        {
            Exercicios = FolhaPagamentoHelper.ListarExercicios();
        }

        /// <summary>
        /// Builds report arguments from the current filter controls and picks one of four report
        /// sets by the salary display parameter. It then sends the resulting bytes as a download
        /// named through StringHelper.Extensao for the chosen format.
        /// </summary>
        private void ExportarDados(EnumExportFormat format)
        {
            FolhaPagamentoCargoFuncaoReportArgs args = new FolhaPagamentoCargoFuncaoReportArgs
            {
                Format = format,
                Ano = cbxExercicio.SelectedValue.AsInt(),
                Mes = cbxMes.SelectedValue.AsInt(),
                CodigoCargoFuncao = lksCargoFuncao.Key.AsInt()
            };
            // Same parameter as DesativarColunas and ObterDetalhes, so the exported report carries
            // the same amounts as the grid.
            Parametro parametro = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            EnumTipoExibicaoSalario enumTipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametro.Valor);

            System.IO.Stream dados = null;
            switch (enumTipoExibicaoSalario)
            {
                case EnumTipoExibicaoSalario.Todos:
                    IFolhaPagamentoCargoFuncaoSalarioReportSet folhaPagamentoCargoFuncaoSalario = FacadeFactory.Current.GetFolhaPagamentoCargoFuncaoSalarioRelatorio();
                    dados = folhaPagamentoCargoFuncaoSalario.ObterRelFolhaPagamentoCargoFuncaoSalario(args);
                    break;
                case EnumTipoExibicaoSalario.SalarioBase:
                    IFolhaPagamentoCargoFuncaoSalarioBaseReportSet folhaPagamentoCargoFuncaoSalarioBase = FacadeFactory.Current.GetFolhaPagamentoCargoFuncaoSalarioBaseRelatorio();
                    dados = folhaPagamentoCargoFuncaoSalarioBase.ObterRelFolhaPagamentoCargoFuncaoSalarioBase(args);
                    break;
                case EnumTipoExibicaoSalario.SalarioLiquido:
                    IFolhaPagamentoCargoFuncaoSalarioLiquidoReportSet folhaPagamentoCargoFuncaoSalarioLiquido = FacadeFactory.Current.GetFolhaPagamentoCargoFuncaoSalarioLiquidoRelatorio();
                    dados = folhaPagamentoCargoFuncaoSalarioLiquido.ObterRelFolhaPagamentoCargoFuncaoSalarioLiquido(args);
                    break;
                case EnumTipoExibicaoSalario.SalarioBruto:
                    IFolhaPagamentoCargoFuncaoSalarioBrutoReportSet folhaPagamentoCargoFuncaoSalarioBruto = FacadeFactory.Current.GetFolhaPagamentoCargoFuncaoSalarioBrutoRelatorio();
                    dados = folhaPagamentoCargoFuncaoSalarioBruto.ObterRelFolhaPagamentoCargoFuncaoSalarioBruto(args);
                    break;
            }
            string extension = PortalTransparencia.Core.StringHelper.Extensao("FolhaPagamentoCargoFuncao", format);
            DownloadHandler.OpenFile(dados.GetBytes(), extension);
            
        }

        /// <summary>
        /// The flag must be set before RaiseDataSearch, or the grid handler binds an empty list.
        /// The filter expression is cleared so an earlier grid filter cannot hide new rows, and
        /// paging restarts at the first page.
        /// </summary>
        private void Pesquisar()
        {
            IsPesquisar = true;
            PreencherFiltro();
            //Atrai o tratamento para evento do DataSearch
            gvwFolhaPagamentoCargoFuncao.FilterExpression = string.Empty;
            gvwFolhaPagamentoCargoFuncao.RaiseDataSearch();
            gvwFolhaPagamentoCargoFuncao.PageIndex = 0;
        }

        /// <summary>
        /// Clearing the flag and then raising the search makes the grid handler bind an empty list,
        /// which also disables export. Year and month keep their selections.
        /// </summary>
        private void Limpar()
        {
            IsPesquisar = false;
            lksCargoFuncao.Key = null;
            lblFiltro.Text = string.Empty;
            gvwFolhaPagamentoCargoFuncao.RaiseDataSearch();
        }

        private string ObterDetalhes(int codigo)
        {
            FolhaPagamento folhaPagamentoCargoFuncao = FolhasPagamento.FirstOrDefault(x => x.CodigoCargoFuncao == codigo);
            string details = @"<b> Cargo/Função:</b> " + folhaPagamentoCargoFuncao.NomeCargoFuncao + @" <br/><br/>
                <b> Quantidade:</b> " + folhaPagamentoCargoFuncao.Quantidade + @" <br/><br/>";
            Parametro parametro = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            EnumTipoExibicaoSalario enumTipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametro.Valor);
            if (enumTipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || enumTipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioBase)
            {
                details += @"<b> Valor Base:</b> " + folhaPagamentoCargoFuncao.ValorBase.ToString("c2") + @" <br/><br/>";
            }
            if (enumTipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || enumTipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioBruto)
            {
                details += @"<b> Valor Bruto:</b> " + folhaPagamentoCargoFuncao.ValorBruto.ToString("c2") + @" <br/><br/>";
            }

            Object adiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento).Valor;
            if (adiantamento.ToString() == "S")
            {
                details += @"<b> Valor Adiantamento:</b> " + folhaPagamentoCargoFuncao.ValorAdiantamento.ToString("c2") + @" <br/><br/>";
            }
            if (enumTipoExibicaoSalario == EnumTipoExibicaoSalario.Todos || enumTipoExibicaoSalario == EnumTipoExibicaoSalario.SalarioLiquido)
            {
                details += @"<b> Valor Líquido:</b> " + folhaPagamentoCargoFuncao.ValorLiquido.ToString("c2") + @" <br/><br/>";
            }
            return details;
        }

        private void DesativarColunas()
        {
            gvwFolhaPagamentoCargoFuncao.Columns["ValorBase"].Visible = false;
            gvwFolhaPagamentoCargoFuncao.Columns["ValorLiquido"].Visible = false;
            gvwFolhaPagamentoCargoFuncao.Columns["ValorBruto"].Visible = false;
            gvwFolhaPagamentoCargoFuncao.Columns["ValorAdiantamento"].Visible = false;

            Parametro parametro = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            EnumTipoExibicaoSalario enumTipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(parametro.Valor);

            switch (enumTipoExibicaoSalario)
            {
                case EnumTipoExibicaoSalario.Todos:
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorBase"].Visible = true;
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorLiquido"].Visible = true;
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorBruto"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioBase:
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorBase"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioLiquido:
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorLiquido"].Visible = true;
                    break;
                case EnumTipoExibicaoSalario.SalarioBruto:
                    gvwFolhaPagamentoCargoFuncao.Columns["ValorBruto"].Visible = true;
                    break;               
                    
            }
            Object adiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento).Valor;
            if (adiantamento.ToString() == "S")
            {
                gvwFolhaPagamentoCargoFuncao.Columns["ValorAdiantamento"].Visible = true;
            }
        }

        /// <summary>
        /// Reads the "id" query value by fixed positions: three leading characters are skipped,
        /// then 4 digits of year, 2 of month and 10 of job/function code. For example,
        /// "xxx2023050000000042" gives year 2023, month 5 and code 42. A value shorter than 19
        /// characters makes Substring throw. The parsed values replace the defaults and a search
        /// runs at once.
        /// </summary>
        private void VerificarFiltro()
        {
            object strId;

            if ((strId = Request.QueryString["id"]) == null)
                return;

            Int32 exercicio = Convert.ToInt32(strId.ToString().Substring(3, 4));
            Int32 mes = Convert.ToInt32(strId.ToString().Substring(7, 2));
            Int32 codigoCargoFuncao = Convert.ToInt32(strId.ToString().Substring(9, 10));

            cbxExercicio.SelectedValue = exercicio;
            cbxMes.SelectedValue = mes;
            lksCargoFuncao.Key = codigoCargoFuncao;            

            Pesquisar();
        }
        #endregion Métodos

        #region Eventos
        /// <summary>
        /// Runs setup only on the first request. Columns are configured before any data is bound,
        /// and the lists are loaded before the combo boxes bind.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                IsPesquisar = false;
                DesativarColunas();
                PreencherExercicios();

                CarregarCargosFuncao();
                CarregarEstruturasAdministrativas();

                cbxExercicio.DataBind();
                cbxMes.DataBind();
                if (Exercicios.Count > 0)
                {
                    cbxExercicio.SelectedIndex = 0;
                    // The month index is the current month minus 2, clamped at 0. In March (3) the
                    // index is 1; in January or February it is 0.
                    cbxMes.SelectedIndex = DateTime.Now.Month - 2 < 0 ? 0 : DateTime.Now.Month - 2;
                    // Called after the defaults are set, so a query-string filter overrides them.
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
       
        protected void lksCargoFuncao_DataSearch(Object sender, SearchEventArgs e)
        {
            e.DataSource = CargosFuncao;
        }

        /// <summary>
        /// Always starts from an empty list, so a cleared or unsearched page binds no rows. The
        /// facade's result message is shown after each real query. Export is enabled on the client
        /// only when at least one row came back.
        /// </summary>
        protected void gvwFolhaPagamentoCargoFuncao_DataSearch(Object sender, SearchEventArgs e)
        {
            FolhasPagamento = new List<FolhaPagamento>();
            if (IsPesquisar)
            {
                IFolhaPagamentoFacade facade = FacadeFactory.Current.GetFolhaPagamento();
                FolhasPagamento = facade.ListarCargoFuncao(cbxExercicio.SelectedValue.AsInt(), cbxMes.SelectedValue.AsInt(), lksCargoFuncao.Key.AsInt());

                ExibeMensagem(facade.Resultado);
            }

            e.DataSource = FolhasPagamento;
            btnExportar.ClientEnabled = FolhasPagamento.Count > 0;
        }

        /// <summary>
        /// IndexOrLevel gives the clicked row. "DETALHES" reads that row's job/function code and
        /// shows the detail HTML as an info message. Other command names are ignored.
        /// </summary>
        protected void gvwFolhaPagamentoCargoFuncao_DataCommand(Object sender, DataCommandEventArgs e)
        {
            int pos = e.IndexOrLevel;

            switch (e.CommandName)
            {
                case "DETALHES":
                    Int32 codigo = gvwFolhaPagamentoCargoFuncao.GetField(pos, "CodigoCargoFuncao").AsInt();
                    ExibeMensagem(EnumTipoResultado.Info, ObterDetalhes(codigo));
                    break;
                default:
                    break;
            }
        }

        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }
        
        protected void btnLimpar_Click(object sender, EventArgs e)
        {
            Limpar();
        }

        /// <summary>
        /// Does not export directly. It builds a report URL from the current filter, using the
        /// URLCliente parameter or, when that is empty, the current request's absolute URI. It then
        /// opens the format popup, and the download happens in ucFormatoDownload_Sucess.
        /// </summary>
        protected void btnExportar_Click(object sender, EventArgs e)
        {
            Int32 codigoExercicio = cbxExercicio.SelectedValue.AsInt();
            Int32 codigoMes = cbxMes.SelectedValue.AsInt();
            Int32 codigoCargoFuncao = lksCargoFuncao.Key.AsInt();

            Parametro parametroReportServerUrl = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
            String reportServerUrl = parametroReportServerUrl.Valor;

            if (reportServerUrl == "")
            {
                reportServerUrl = Request.Url.AbsoluteUri;
            }

            String urlRelatorio = DownloadHelper.ObterURIFolhaPagamentoCargoFuncao(reportServerUrl, codigoExercicio, codigoMes, codigoCargoFuncao);

            ucFormatoDownload.ExibirPopUp(true, EnumTipoRelatorio.Exportacao, uri: urlRelatorio);
        }

        /// <summary>
        /// Ignores tipoRelatorio and exports in the chosen format, using the control values at the
        /// time of the callback.
        /// </summary>
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = null)
        {
            ExportarDados(formato);
        }
        #endregion Eventos
    }
}
