/*
 * Serves a revenue search page. On first load it gathers the accounting server's fiscal years, the
 * institution configuration and the revenue-type list, preselects the newest year and, when the
 * query string carries an "id" filter, runs that search at once. A search copies the chosen year,
 * dates, type and movement flag into the page's persisted properties, caps the end date at the
 * year's publication parameter and makes the grid fetch rows through its DataSearch handler, which
 * reads those properties. Export reuses the same properties: the button opens a format popup, and
 * its success callback builds the report for the stored revenue type and sends the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Web.App_Util;
using Pridemex.PortalTransparencia.Web.Handlers;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.PortalTransparencia.Core;
using DevExpress.Web.ASPxGridView;
using Pridemex.PortalTransparencia.Report.Args;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    public partial class wfReceita : BasePage
    {
        #region Propriedades de Controle

        /// <summary>
        /// Main entity for the searched year, set by PreencherReceita through EntidadeHelper. It
        /// and the filter properties below hold the last search, which the grid search and export
        /// read instead of the current control values.
        /// </summary>
        [CheckNull, Persist("Entidade")]
        private Int32 Entidade
        {
            get;
            set;
        }

        /// <summary>
        /// Year of the last search. Limpar sets it to zero, which makes gvwReceita_DataSearch
        /// return no rows.
        /// </summary>
        [CheckNull, Persist("Exercicio")]
        private int Exercicio
        {
            get;
            set;
        }

        [CheckNull, Persist("DataInicial")]
        private DateTime DataInicial
        {
            get;
            set;
        }

        /// <summary>
        /// End of the search period after PreencherDataFinal has capped the picker date at the
        /// publication date.
        /// </summary>
        [CheckNull, Persist("DataFinal")]
        private DateTime DataFinal
        {
            get;
            set;
        }

        [CheckNull, Persist("CodigoFornecedor")]
        private Int32 CodigoFornecedor
        {
            get;
            set;
        }

        [CheckNull, Persist("TipoReceita")]
        private EnumTipoReceita TipoReceita
        {
            get;
            set;
        }

        [CheckNull, Persist("Movimentacao")]
        private Boolean Movimentacao
        {
            get;
            set;
        }

        /// <summary>
        /// Fiscal years from the accounting server, newest first. The year combo binds to this
        /// list, and Page_Load checks its count before preselecting a year.
        /// </summary>
        [CheckNull, Persist("Exercicios")]
        private IList<int> Exercicios { get; set; }

        /// <summary>
        /// Institution configuration loaded on first load. Its InstTipo decides whether the
        /// Orcamentaria type is offered and whether it may be searched.
        /// </summary>
        [CheckNull, Persist("Configuracao")]
        private Configuracao Configuracao { get; set; }

        #endregion

        #region Métodos Auxiliares de Preenchimento

        /// <summary>
        /// Rebinds the year and revenue-type combos. Page_Load calls it only after Exercicios and
        /// Configuracao are loaded, because the combos' DataSearch handlers read them.
        /// </summary>
        private void CarregarDados()
        {
            cbxExercicio.DataBind();
            cbxTipoReceita.DataBind();
        }

        /// <summary>
        /// Carregar Datas de Filtro
        /// </summary>
        private void CarregarDatas()
        {
            // Sets both pickers to the selected year. The start defaults to 1 January and the end
            // to 31 January, and both may range from 1 January to 31 December. For 2015 the start
            // is 01/01/2015 and the end 31/01/2015.
            var dataInicial = new DateTime(cbxExercicio.SelectedValue.AsInt(), 1, 1);
            var dataInicialMin = new DateTime(cbxExercicio.SelectedValue.AsInt(), 1, 31); // janeiro de 31 dias
            var dataFinalMax = new DateTime(cbxExercicio.SelectedValue.AsInt(), 12, 31); //dezembro de 31 dias

            detInicial.Value = dataInicial;
            detInicial.MinDate = dataInicial;
            detInicial.MaxDate = dataFinalMax;

            detFinal.Value = dataInicialMin;
            detFinal.MinDate = dataInicial;
            detFinal.MaxDate = dataFinalMax;

        }

        /// <summary>
        /// Copies the filters into the persisted properties for the grid search and export. It
        /// returns false, leaving them unchanged, when the end date cannot be computed.
        /// </summary>
        private Boolean PreencherReceita()
        {
            if (!PreencherDataFinal()) return false;

            Exercicio = cbxExercicio.SelectedValue.AsInt();
            DataInicial = detInicial.Value.AsDateTime();
            // The entity depends on the year, so it is looked up only after Exercicio is set.
            Entidade = EntidadeHelper.ObterEntidadePrincipal(Exercicio);
            Movimentacao = ckbMovimentacao.Checked;
            TipoReceita = cbxTipoReceita.SelectedValue.AsInt().ConvertTo<EnumTipoReceita>();

            return true;
        }

        private Boolean PreencherDataFinal()
        {
            // Reads the DATAPARAPUBLICACAOBR accounting parameter for the selected year. Its date
            // limits how far the searched period may go.
            var parametros = FacadeFactory.Current.GetParametroContabilidade();
            var parametroReceita = parametros.ObterPorParam(cbxExercicio.SelectedValue.AsInt(), "DATAPARAPUBLICACAOBR");
            ExibeMensagem(parametros.Resultado, false);

            if (parametroReceita.IsNull())
            {
                ExibeMensagem(EnumTipoResultado.Erro, PortalTransparenciaMessages.DataPublicacaoNaoDefinida);
                return false;
            }

            var dataBaseAux = parametroReceita.Valor.AsDateTime();

            var dataFinalPesquisa = detFinal.Value.AsDateTime();
            // Takes the earlier of the two dates. With a picker end of 31/12 and a parameter of
            // 30/06, DataFinal becomes 30/06; with a picker end of 31/03 it stays 31/03.
            DataFinal = dataBaseAux > dataFinalPesquisa ? dataFinalPesquisa : dataBaseAux;
            return true;

        }

        #endregion

        #region Métodos Auxiliares de Tela

        /// <summary>
        /// Pesquisar
        /// </summary>
        private void Pesquisar()
        {
            // A Camara institution cannot search the Orcamentaria type, so it gets an error and
            // the grid and filters are left as they were.
            if (cbxTipoReceita.SelectedValue.AsInt().GetEnum<EnumTipoReceita>() == EnumTipoReceita.Orcamentaria &&
                Configuracao.InstTipo == EnumInstituicaoTipo.Camara)
            {
                ExibeMensagem(EnumTipoResultado.Erro, PortalTransparenciaMessages.ReceitaCamara);
            }
            else
            {
                var continuar = PreencherReceita();
                if (!continuar) return;

                // The filter properties must be filled before RaiseDataSearch, because the grid
                // handler reads them rather than the controls. The page index then returns to the
                // first page for the new result.
                PreencherFiltro();
                DesativarColuna();
                gvwReceita.RaiseDataSearch();
                gvwReceita.PageIndex = 0;
            }

        }

        /// <summary>
        /// Limpar os Campos da Tela
        /// </summary>
        private void Limpar()
        {
            // Zeroing the year makes the grid's DataSearch return null, so the final DataBind
            // empties the grid and disables export.
            Exercicio = 0;

            cbxExercicio.DataBind();
            cbxExercicio.SelectedValue = null;
            detInicial.Value = null;
            detFinal.Value = null;
            cbxTipoReceita.DataBind();
            cbxTipoReceita.SelectedValue = null;
            lblFiltro.Text = String.Empty;

            gvwReceita.DataBind();
        }

        private void PreencherExercicio()
        {
            // If the accounting server returns none, the year list is empty, and Page_Load then
            // selects no year and runs no URL filter.
            var facade = FacadeFactory.Current.GetServidor();
            var servidor = facade.ObterPorTipo(EnumTipoServidor.Contabilidade);
            ExibeMensagem(facade.Resultado, false);

            if (servidor.IsEmpty())
            {
                Exercicios = new List<int>();
                return;
            }

            //exercicios ordenados descendentemente
            Exercicios =
                servidor.Bancos.Where(x => x.Exercicio.HasValue)
                        .Select(x => x.Exercicio.Value)
                        .OrderByDescending(x => x)
                        .ToList();
        }

        private void PreencherFiltro()
        {
            // Builds the label from the pickers, so it shows the end date as chosen, before the
            // publication cap applied to DataFinal.
            lblFiltro.Text = "RECEITA " + cbxTipoReceita.SelectedText + " DE " + detInicial.Value.AsDateTime().ToShortDateString() + " A "
                             + detFinal.Value.AsDateTime().ToShortDateString();
        }

        private void PreencherConfiguracao()
        {
            var facadeConfiguracao = FacadeFactory.Current.GetConfiguracao();

            Configuracao = facadeConfiguracao.Obter();
            ExibeMensagem(facadeConfiguracao.Resultado, false);
        }

        /// <summary>
        /// Desativa a coluna de Acordo com o tipo de receita;
        /// </summary>
        private void DesativarColuna()
        {

            // Resets to the defaults first (value columns hidden, code captioned as ledger
            // account), so settings from a previous type never carry over. Only Orcamentaria,
            // CreditoTributario and DividaAtiva show the two value columns; ExtraOrcamentaria
            // keeps them hidden.
            gvwReceita.Columns["ValorOrcado"].Visible = false;
            gvwReceita.Columns["ValorLancado"].Visible = false;
            gvwReceita.Columns["Codigo"].Caption = "Conta Contábil";

            var tipoReceita = cbxTipoReceita.SelectedValue.ConvertTo<EnumTipoReceita>();
            switch (tipoReceita)
            {
                case EnumTipoReceita.Orcamentaria:
                case EnumTipoReceita.CreditoTributario:
                case EnumTipoReceita.DividaAtiva:
                    gvwReceita.Columns["ValorOrcado"].Visible = true;
                    gvwReceita.Columns["ValorLancado"].Visible = true;
                    gvwReceita.Columns["Codigo"].Caption = "Categoria Econômica";
                    break;
            }

            switch (tipoReceita)
            {
                // DividaAtiva relabels the posted column and its total as enrolled amounts; every
                // other type uses the posted wording.
                case EnumTipoReceita.DividaAtiva:
                    gvwReceita.Columns["ValorLancado"].Caption = "Inscrito (R$)";
                    gvwReceita.TotalSummary["ValorLancado"].DisplayFormat = "Total Inscrito: {0:#,##0.00}";
                    break;
                default:
                    gvwReceita.Columns["ValorLancado"].Caption = "Lançado (R$)";
                    gvwReceita.TotalSummary["ValorLancado"].DisplayFormat = "Total Lançado: {0:#,##0.00}";
                    break;
            }
        }

        #endregion

        #region Métodos de Exportar Relatórios

        private void ExportarDados(EnumExportFormat format)
        {
            // Uses the persisted properties of the last search, not the current controls, so the
            // file follows that search even if the filters were edited afterwards.
            var parametros = new ReceitaReportArgs
            {
                TipoReceita = TipoReceita,
                Exercicio = Exercicio,
                Entidade = Entidade,
                Movimentacao = Movimentacao,
                DataInicial = DataInicial,
                DataFinal = DataFinal,
                Format = format
            };

            // Each type has its own report facade, and all four save under the base name Receitas
            // with the extension for the chosen format. A type outside these four sends no file.
            switch (TipoReceita)
            {
                case EnumTipoReceita.Orcamentaria:
                    {
                        var receita = FacadeFactory.Current.GetReceitaRelatorio();
                        var arquivo = receita.ObterRelReceita(parametros);

                        DownloadHandler.OpenFile(arquivo.GetBytes(), PortalTransparencia.Core.StringHelper.Extensao("Receitas", parametros.Format));
                    }
                    break;
                case EnumTipoReceita.ExtraOrcamentaria:
                    {
                        var receitaExtra = FacadeFactory.Current.GetReceitaExtraorcamentariaRelatorio();
                        var arquivoExtra = receitaExtra.ObterRelReceitaExtraorcamentaria(parametros);

                        DownloadHandler.OpenFile(arquivoExtra.GetBytes(), PortalTransparencia.Core.StringHelper.Extensao("Receitas", parametros.Format));
                    }
                    break;
                case EnumTipoReceita.CreditoTributario:
                    {
                        var credito = FacadeFactory.Current.GetReceitaCreditoTributarioRelatorio();
                        var arquivoCredito = credito.ObterRelReceitaCreditoTributario(parametros);

                        DownloadHandler.OpenFile(arquivoCredito.GetBytes(), PortalTransparencia.Core.StringHelper.Extensao("Receitas", parametros.Format));
                    }
                    break;
                case EnumTipoReceita.DividaAtiva:
                    {
                        var divida = FacadeFactory.Current.GetReceitaDividaAtivaRelatorio();
                        var arquivoDivida = divida.ObterRelReceitaDividaAtiva(parametros);

                        DownloadHandler.OpenFile(arquivoDivida.GetBytes(), PortalTransparencia.Core.StringHelper.Extensao("Receitas", parametros.Format));
                    }
                    break;
            }


        }

        #endregion

        #region Métodos da Tela
        /// <summary>
        /// Verificar na Url se a pesquisa se passada por param.
        /// </summary>
        private void VerificarFiltro()
        {
            // Without an id parameter the page keeps its defaults. The value is read at fixed
            // positions and must be at least 22 characters long: 3-10 start date, 7-10 also the
            // year, 11-18 end date, 19-20 revenue type and 21 the movement flag ('1' means true).
            // The first three characters are not read. Dates are joined with slashes and parsed in
            // the current culture, so a shorter value or an unparseable date throws.
            var filtro = Request.QueryString["id"];
            if (filtro == null)
                return;

            //recuperar o tipo da receita
            var subEnum = filtro.Substring(19, 2);
            var tipoReceita = subEnum.GetEnum<EnumTipoReceita>();

            //Recuperar Exercicio
            var ano = Convert.ToInt32(filtro.Substring(7, 4));

            //Recuperar  Data Inicial
            var dataInicial = Convert.ToDateTime(filtro.Substring(3, 2) + "/" + filtro.Substring(5, 2) + "/" +
                                                 filtro.Substring(7, 4));

            //Recupearr Data FInal
            var dataFinal = Convert.ToDateTime(filtro.Substring(11, 2) + "/" + filtro.Substring(13, 2) + "/" +
                                               filtro.Substring(15, 4));
            //Receber a Movimentação
            var movimentacaoAux = (filtro.Substring(21, 1) == "1");

            // The controls are set first and then Pesquisar runs, which copies them into the
            // persisted filters just as a button click would.
            detInicial.Date = dataInicial;
            detFinal.Date = dataFinal;

            cbxExercicio.SelectedValue = ano;
            cbxTipoReceita.SelectedValue = tipoReceita.GetIntValue();
            ckbMovimentacao.Checked = movimentacaoAux;

            Pesquisar();

        }
        #endregion


        #region Eventos de Campo

        /// <summary>
        /// Runs only on the first request; postbacks keep the earlier state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            PreencherExercicio();
            PreencherConfiguracao();
            DesativarColuna();
            CarregarDados();

            if (Exercicios.Count > 0)
            {
                // Index 0 is the newest year because Exercicios is sorted descending. The dates
                // and any URL filter depend on that selection.
                cbxExercicio.SelectedIndex = 0;
                CarregarDatas();
                VerificarFiltro();
            }
        }

        #region Seção de Exercicio

        protected void cbxExercicio_DataSearch(object sender, SearchEventArgs e)
        {
            e.DataSource = Exercicios;
        }

        protected void cbxExercicio_ValueChanged(object sender, EventArgs e)
        {
            // A new year resets the date range and rebinds the types, since years up to 2011 offer
            // fewer types.
            CarregarDatas();
            cbxTipoReceita.DataBind();
        }

        #endregion

        #region Seção de Receitas

        protected void gvwReceita_DataSearch(object sender, SearchEventArgs e)
        {
            // Export stays disabled unless this search returns rows.
            e.DataSource = null;
            btnExportar.ClientEnabled = false;

            // Exercicio is zero before the first search and after Limpar, which leaves the grid
            // empty.
            if (Exercicio <= 0) return;

            var mFacade = FacadeFactory.Current.GetReceita();

            var lista = new List<Entities.Receita>();

            // Chooses the query by the combo's current value but passes the persisted filters.
            // CreditoTributario and DividaAtiva take no type argument, and any other value leaves
            // the list empty.
            switch (cbxTipoReceita.SelectedValue.ConvertTo<EnumTipoReceita>())
            {
                case EnumTipoReceita.Orcamentaria:
                    lista = mFacade.PesquisarReceitaOrcamentaria(Exercicio, TipoReceita, DataInicial, DataFinal, Entidade, Movimentacao).ToList();
                    break;
                case EnumTipoReceita.ExtraOrcamentaria:
                    lista = mFacade.PesquisarReceitaExtraOrcamentaria(Exercicio, TipoReceita, DataInicial, DataFinal, Entidade, Movimentacao).ToList();
                    break;
                case EnumTipoReceita.CreditoTributario:
                    lista = mFacade.PesquisarCreditoTributario(Exercicio, DataInicial, DataFinal, Entidade, Movimentacao).ToList();
                    break;
                case EnumTipoReceita.DividaAtiva:
                    lista = mFacade.PesquisarDividaAtiva(Exercicio, DataInicial, DataFinal, Entidade, Movimentacao).ToList();
                    break;
            }


            e.DataSource = lista;

            ExibeMensagem(mFacade.Resultado, false);

            btnExportar.ClientEnabled = lista.Count > 0;
        }

        protected void cbxTipoReceita_DataSearch(object sender, SearchEventArgs e)
        {
            var dataSource = EnumHelper.GetList<EnumTipoReceita>();
            var extraOrc = EnumTipoReceita.ExtraOrcamentaria.AsInt();
            var creditoTrib = EnumTipoReceita.CreditoTributario.AsInt();
            var dividaAtiva = EnumTipoReceita.DividaAtiva.AsInt();

            // Camara institutions see only ExtraOrcamentaria.
            if (Configuracao.InstTipo == EnumInstituicaoTipo.Camara)
            {
                dataSource = dataSource.Where(x => x.Key.AsInt() == extraOrc).ToList();
            }

            if (cbxExercicio.SelectedValue != null)
            {
                // Years up to 2011 drop CreditoTributario and DividaAtiva. For a Camara
                // institution in 2011 only ExtraOrcamentaria remains, while a later year keeps
                // every type the first filter allowed.
                if (cbxExercicio.SelectedValue.AsInt() <= 2011)
                {
                    dataSource = dataSource.Where(x => x.Key.AsInt() != creditoTrib && x.Key.AsInt() != dividaAtiva).ToList();
                }
            }

            e.DataSource = dataSource;

        }

        #endregion

        #region Seção de Botões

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
            // The client URL parameter is used as the base, and when it is an empty string the
            // current request's absolute URI is used instead. The URI is built from the persisted
            // filters of the last search.
            var parametroUrl = ParametroHelper.Obter(EnumTipoParametro.URLCliente);
            var url = parametroUrl.Valor;
            if (url == "")
                url = Request.Url.AbsoluteUri;

            var urlCompleta = DownloadHelper.ObterURIReceita(url, DataInicial, DataFinal, TipoReceita, Movimentacao);

            ucFormatoDownload.ExibirPopUp(true, EnumTipoRelatorio.Exportacao, uri: urlCompleta);
        }

        #endregion

        #region UserControl

        /// <summary>
        /// Called by the format popup with the chosen format. The report type argument is not used,
        /// because ExportarDados picks the report from TipoReceita.
        /// </summary>
        protected void ucFormatoDownload_Sucess(EnumExportFormat formato,
            EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Exportacao)
        {
            ExportarDados(formato);
        }

        #endregion
        #endregion
    }
}
