/*
 * Code-behind for a page that lists payroll expenses by employee registration for a chosen year
 * and month, optionally narrowed to a department and an employee. On first load it fills the
 * properties marked Persist, and the combo boxes and linked search read those lists back through
 * their DataSearch handlers; it then preselects a year and month and may run a search taken from
 * the "id" query string. The grid's DataSearch handler calls the facade only while IsPesquisar is
 * true, so Pesquisar and Limpar set that flag before raising the search. The rows the grid loads
 * are kept in FolhasPagamento for the details message, and export opens a format popup whose
 * success callback builds the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Core;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Report.Args;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Web.Handlers;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfFolhaPagamentoMatricula : BasePage
    {
        /// <summary>
        /// Gates the grid search: while false, gvwFolhaPagamento_DataSearch binds an empty list, so
        /// the grid stays empty until a search is requested.
        /// </summary>
        [Persist]
        private bool IsPesquisar
        {
            get;
            set;
        }

        [Persist]
        [CheckNull]
        private IList<int> Exercicios
        {
            get;
            set;
        }

        [Persist]
        [CheckNull]
        private IList<EstruturaAdministrativa> EstruturasAdministrativas
        {
            get;
            set;
        }

        [Persist]
        [CheckNull]
        private IList<ServidorFolhaPagamento> Servidores
        {
            get;
            set;
        }

        [Persist]
        [CheckNull]
        private IList<FolhaPagamento> FolhasPagamento
        {
            get;
            set;
        }

        private void CarregarServidores()
        {
            IServidorFolhaPagamentoFacade facade = FacadeFactory.Current.GetServidorFolhaPagamento();
            Servidores = facade.Listar();
            this.ExibeMensagem(facade.Resultado);
        }

        private void CarregarEstruturasAdministrativas()
        {
            EstruturasAdministrativas = EstruturaAdministrativaHelper.Listar();
        }

        private void PreencherFiltro()
        {
            // The month is left-padded to two digits, so a selected value of 3 shows as "03".
            lblFiltro.Text = string.Format("DESPESAS COM FOLHA DE PAGAMENTO POR MATRÍCULA NO PERÍODO DE {0}/{1}",
                cbxMes.SelectedValue.ToString().PadLeft(2, '0'),
                cbxExercicio.SelectedValue.AsInt());
        }

        private void PreencherExercicios()
        {
            Exercicios = FolhaPagamentoHelper.ListarExercicios();
        }

        private void ExportarDados(EnumExportFormat format)
        {
            // Uses the same filter values as the grid search, plus the salary-display parameter
            // that DesativarColunas and ObterDetalhes also read.
            FolhaPagamentoReportArgs args = new FolhaPagamentoReportArgs
            {
                Ano = cbxExercicio.SelectedValue.AsInt(),
                Mes = cbxMes.SelectedValue.AsInt(),
                CodigoEstrutAdm = cbxDepartamento.SelectedValue.AsInt(),
                DescricaoEstrutAdm = cbxDepartamento.SelectedText,
                CodigoServidor = lksServidor.Key.AsInt(),
                Format = format,
                TipoExibicaoSalario = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario).Valor)
            };

            var stream = FacadeFactory.Current.GetFolhaPagamentoMatriculaRelatorio().ObterRelFolhaPagamentoMatricula(args);
            // The file name is built from a fixed base name and the chosen export format.
            string extensao = PortalTransparencia.Core.StringHelper.Extensao("FolhaPagamentoMatricula", format);

            DownloadHandler.OpenFile(stream.GetBytes(), extensao);
        }

        private void Pesquisar()
        {
            // Must be set before RaiseDataSearch, or the grid handler would bind an empty list
            // instead of querying.
            IsPesquisar = true;
            PreencherFiltro();
            // Drops any filter typed into the grid so the new results are not hidden by an old
            // one.
            gvwFolhaPagamento.FilterExpression = string.Empty;
            gvwFolhaPagamento.RaiseDataSearch();
            // Returns to the first page so a shorter result set does not leave the grid on a page
            // past its end.
            gvwFolhaPagamento.PageIndex = 0;
        }

        private void Limpar()
        {
            // With the flag cleared, the raised search binds an empty list, which also disables
            // the export button.
            IsPesquisar = false;
            // Rebinds the department combo from the persisted list before its selection is
            // cleared.
            cbxDepartamento.DataBind();
            cbxDepartamento.SelectedValue = null;
            lksServidor.Key = null;
            lblFiltro.Text = string.Empty;

            gvwFolhaPagamento.RaiseDataSearch();
        }

        private string ObterDetalhes(int codigo)
        {
            // Searches only the rows loaded by the last grid search; if several rows share the
            // employee code, the first one is used.
            FolhaPagamento folhaPagamento = FolhasPagamento.FirstOrDefault(x => x.CodigoServidor == codigo);

            string detalhes = string.Format(@"<b> Código:</b> {0} <br/><br/>
                <b> Data de Admissão:</b> {1} <br/><br/>
                <b> Departamento:</b> {2} <br/><br/>
                <b> Cargo/Função:</b> {3} <br/><br/>",
                folhaPagamento.CodigoServidor,
                folhaPagamento.DataAdmissao.ToShortDateString(),
                folhaPagamento.DescricaoDepartamento,
                folhaPagamento.NomeCargoFuncao);

            var p = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            var tipoExibicao = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(p.Valor);

            if (tipoExibicao == EnumTipoExibicaoSalario.Todos || tipoExibicao == EnumTipoExibicaoSalario.SalarioBase)
            {
                detalhes = detalhes + string.Format("<b> Valor Base:</b> {0} <br/><br/>", folhaPagamento.ValorBase.ToString("c2"));
            }

            if (tipoExibicao == EnumTipoExibicaoSalario.Todos || tipoExibicao == EnumTipoExibicaoSalario.SalarioBruto)
            {
                detalhes = detalhes + string.Format("<b> Valor Bruto:</b> {0} <br/><br/>", folhaPagamento.ValorBruto.ToString("c2"));
            }

            string valorAdiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento).Valor;

            // The advance is shown only when its parameter equals "S", independently of the salary
            // display type.
            if (valorAdiantamento.ToString() == "S")
            {
                detalhes = detalhes + string.Format("<b> Valor Adiantamento:</b> {0} <br/><br/>", folhaPagamento.ValorAdiantamento.ToString("c2"));
            }

            if (tipoExibicao == EnumTipoExibicaoSalario.Todos || tipoExibicao == EnumTipoExibicaoSalario.SalarioLiquido)
            {
                detalhes = detalhes + string.Format("<b> Valor Líquido:</b> {0} <br/><br/>", folhaPagamento.ValorLiquido.ToString("c2"));
            }

            return detalhes;
        }

        private void DesativarColunas()
        {
            // All four value columns are hidden first and then re-enabled by the parameter; a
            // value not matched in the switch leaves the three salary columns hidden.
            gvwFolhaPagamento.Columns["ValorBase"].Visible = false;
            gvwFolhaPagamento.Columns["ValorLiquido"].Visible = false;
            gvwFolhaPagamento.Columns["ValorBruto"].Visible = false;
            gvwFolhaPagamento.Columns["ValorAdiantamento"].Visible = false;

            var p = ParametroHelper.Obter(EnumTipoParametro.TipoExibicaoSalario);
            var tipoExibicao = EnumHelper.GetEnum<EnumTipoExibicaoSalario>(p.Valor);

            switch (tipoExibicao)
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

            string valorAdiantamento = ParametroHelper.Obter(EnumTipoParametro.ExibeAdiantamento).Valor;

            if (valorAdiantamento.ToString() == "S")
            {
                gvwFolhaPagamento.Columns["ValorAdiantamento"].Visible = true;
            }
        }

        private void VerificarFiltro()
        {
            // Zero-based layout of the id: the first three characters are skipped, the year is at
            // 3–6, the month at 7–8, the department at 9–18 and the employee at 19–28. A string
            // shorter than 29 characters makes Substring throw, and non-digit text makes
            // Convert.ToInt32 throw.
            string strIdFechamentoMensalMatricula = Request.QueryString["id"];
            if (strIdFechamentoMensalMatricula == null)
                return;
            int pExercicio = Convert.ToInt32(strIdFechamentoMensalMatricula.Substring(3, 4));
            int pMes = Convert.ToInt32(strIdFechamentoMensalMatricula.Substring(7, 2));
            int pDepartamento = Convert.ToInt32(strIdFechamentoMensalMatricula.Substring(9, 10));
            int pServidor = Convert.ToInt32(strIdFechamentoMensalMatricula.Substring(19, 10));

            cbxExercicio.SelectedValue = pExercicio;
            cbxMes.SelectedValue = pMes;
            cbxDepartamento.SelectedValue = pDepartamento;
            lksServidor.Key = pServidor;
            // Runs the search straight away, so a link carrying an id opens with results already
            // shown.
            Pesquisar();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The persisted lists must be filled before the DataBind calls, because the
                // DataSearch handlers only hand those lists to the controls.
                IsPesquisar = false;
                DesativarColunas();
                PreencherExercicios();
                CarregarServidores();
                CarregarEstruturasAdministrativas();
                cbxExercicio.DataBind();
                cbxMes.DataBind();
                cbxDepartamento.DataBind();

                // With no years available, nothing is preselected and any id in the query string
                // is ignored.
                if (Exercicios.Count > 0)
                {
                    cbxExercicio.SelectedIndex = 0;
                    // Index is the current month minus 2, floored at 0: in month 3 the index is 1,
                    // and months 1 and 2 both give 0.
                    cbxMes.SelectedIndex = (DateTime.Now.Month - 2 < 0) ? 0 : (DateTime.Now.Month - 2);
                    VerificarFiltro();
                }
            }
        }

        protected void cbxExercicio_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Exercicios;
        }

        protected void cbxMes_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EnumHelper.GetList<EnumMes>();
        }

        protected void cbxDepartamento_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = EstruturasAdministrativas;
        }

        protected void lksServidor_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Servidores;
        }

        protected void gvwFolhaPagamento_DataSearch(object sender, SearchEventArgs e)
        {
            // Reset on every call, so the details message and the export button reflect only the
            // latest search.
            FolhasPagamento = new List<FolhaPagamento>();
            if (IsPesquisar)
            {
                IFolhaPagamentoFacade facade = FacadeFactory.Current.GetFolhaPagamento();
                FolhasPagamento = facade.ListarServidor(cbxExercicio.SelectedValue.AsInt(),
                                                        cbxMes.SelectedValue.AsInt(),
                                                        cbxDepartamento.SelectedValue.AsInt(),
                                                        lksServidor.Key.AsInt());
                this.ExibeMensagem(facade.Resultado);
            }

            e.DataSource = FolhasPagamento;
            // Export is enabled only when the search returned at least one row.
            btnExportar.ClientEnabled = FolhasPagamento.Count > 0;
        }

        protected void gvwFolhaPagamento_DataCommand(object sender, DataCommandEventArgs e)
        {
            int index = e.IndexOrLevel;
            switch (e.CommandName)
            {
                case "DETALHES":
                    // Reads the employee code from the clicked row; ObterDetalhes then looks it up
                    // among the loaded rows, and the resulting HTML is shown as an info message.
                    int codigo = gvwFolhaPagamento.GetField(index, "CodigoServidor").AsInt();
                    ExibeMensagem(Pridemex.Foundation.Core.EnumTipoResultado.Info, ObterDetalhes(codigo));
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

        protected void btnExportar_Click(object sender, EventArgs e)
        {
            var exercicio = cbxExercicio.SelectedValue.AsInt();
            var mes = cbxMes.SelectedValue.AsInt();
            var departamento = cbxDepartamento.SelectedValue.AsInt();
            var servidor = lksServidor.Key.AsInt();
            // The URL comes from a parameter; when its value is empty, the current request's
            // absolute URI is used as the base for the download link.
            var wfsFichaFinanceira = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
            string url = wfsFichaFinanceira.Valor;

            if (url == "")
            {
                url = Request.Url.AbsoluteUri;
            }

            var id = DownloadHelper.ObterURIFolhaPagamentoMatricula(url, exercicio, mes, departamento, servidor);

            // The popup only receives the link; the file itself is produced later, when the popup
            // reports a chosen format.
            ucFormatoDownload.ExibirPopUp(exibe: true, tipoRelatorio: EnumTipoRelatorio.Exportacao, uri: id);
        }

        /// <summary>
        /// Called when the format popup succeeds; tipoRelatorio is not used, and the report is
        /// built from the current filter selections.
        /// </summary>
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato, EnumTipoRelatorio? tipoRelatorio = default(EnumTipoRelatorio))
        {
            ExportarDados(formato);
        }
    }
}
