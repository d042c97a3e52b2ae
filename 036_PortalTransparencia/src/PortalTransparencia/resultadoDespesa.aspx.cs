/*
 * Shows one day's expense records in one of three DevExpress grids and, on request, builds a
 * printable report for a gv1 row. Page_Load runs on every request. It picks the year from
 * Session["exercicio"], falling back to the current year, and finds the principal entity in that
 * year's database. It then fills gv1 for tipo 0, gv2 for tipo 1 or gv3 for any other value, and
 * last hides gv1's first column according to the permission table. Session is the shared state.
 * gv1's custom button copies the row into session keys, and Imprimir reads those keys back each
 * time it builds the report, both from the button and on every load of the embedded ReportViewer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Web.ASPxEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web;
using System.Configuration;
using PortalTransparencia;
using System.Web.UI.HtmlControls;
using Pridemex.Framework.Base.UI;

namespace PortalTransparencia
{
    public class resultadoDespesa : System.Web.UI.Page
    {
        protected int Entidade;
        /// <summary>
        /// Selects the connection string named "sql" plus this value, so exercicio 2013 uses
        /// "sql2013". Page_Load sets it before any year-specific query runs.
        /// </summary>
        public string year = string.Empty;
        /// <summary>
        /// Viewer found inside wucRelatorioPreview during OnInit. Imprimir assigns the built report
        /// to it.
        /// </summary>
        private ReportViewer repView;
        protected bool isImprime = false;
        /// <summary>
        /// After exibirNotasEmpenho runs, this holds the permission value from the last row it
        /// read.
        /// </summary>
        public int chkT;

        /// <summary>
        /// Fallback item list that listaItemNotaEmpenho returns when its query throws.
        /// </summary>
        [Persist]
        protected List<NotaEmpenho> dadosRelatorio;

        protected MultiView mltRelatorio;
        protected View viewFiltro;
        protected ASPxGridView gv1;
        protected ASPxGridView gv2;
        protected ASPxGridView gv3;
        protected Label lblMsg;
        protected Button btnEnviar;
        protected View viewRelatorio;
        protected Button btnBack;
        protected PRIDEMEX.Relatorios.wucRelatorio wucRelatorioPreview;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Convert.ToString turns a missing session value into an empty string, which triggers
            // the current-year fallback below.
            year = Convert.ToString(Session["exercicio"]);

            if (year == string.Empty)
            {
                year = Convert.ToString(DateTime.Now.Year);
            }

            // Must run before the listing calls, because they send Entidade as a procedure
            // parameter and it is read from the year database chosen above.
            verificaEntidadePrincipal();
            // Convert.ToInt32 turns a missing session value into 0, so no tipo means the first
            // branch.
            int tipo = Convert.ToInt32(Session["tipo"]);

            if (tipo == 0) //despesas empenhadas
            {
                this.ListarResultadosEmpenhadas();
                // These visibility lines run after the listing call, so they decide the grid's
                // final visibility, overriding the Visible=false the listing sets on an empty
                // result.
                gv1.Visible = true;
                gv2.Visible = false;
                gv3.Visible = false;
            }
            else if (tipo == 1) //despesas liquidadas
            {
                this.ListarResultadosLiquidadas();
                gv1.Visible = false;
                gv2.Visible = true;
                gv3.Visible = false;
            }
            else //despesas pagas
            {
                this.ListarResultadosPagas();
                gv1.Visible = false;
                gv2.Visible = false;
                gv3.Visible = true;
            }

            // Runs after binding on every request. It hides gv1's first column even when gv1
            // itself is not the grid shown.
            exibirNotasEmpenho();
        }

        /// <summary>
        /// Reads every row of transpermissao through the fixed "sqlTrans" connection, not the year
        /// one. Any row with cd_PermissaoNotaEmpenho 0 hides gv1's first column. Nothing here shows
        /// the column again. A failure leaves the column as the markup set it.
        /// </summary>
        private void exibirNotasEmpenho()
        {
            SqlConnection cn = null;
            SqlCommand cmd = null;
            SqlDataReader dr = null;
            try
            {
                cn = new SqlConnection(ConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString);
                cn.Open();
                string query = "select * from transpermissao";
                cmd = new SqlCommand(query);
                cmd.Connection = cn;

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    // Overwritten on each row, so only the last row's value remains in the field,
                    // but any zero seen along the way has already hidden the column.
                    chkT = Convert.ToInt32(dr["cd_PermissaoNotaEmpenho"]);

                    if (chkT == 0)
                    {
                        gv1.Columns[0].Visible = false;

                    }
                }
            }
            catch (Exception ex)
            {
                string l = ex.Message;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cn != null) cn.Close();
            }
        }


        /// <summary>
        /// Looks up the principal entity in the year database. There is no try block, so a missing
        /// "sql"+year connection string or a query error escapes from Page_Load. With several
        /// flagged rows, the last one read wins.
        /// </summary>
        private void verificaEntidadePrincipal()
        {
           
            SqlConnection cn = null;
            SqlCommand cmd = null;
            SqlDataReader dr = null;

            cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
            cn.Open();
            string query = "select * from CONTEntidades where fl_EntidadePrincipal=1";
            cmd = new SqlCommand(query);
            cmd.Connection = cn;

            dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                Entidade = Convert.ToInt32(dr["cd_Entidade"]);
            }

            dr.Close();
            cn.Close();
        }

        private void ListarResultadosEmpenhadas()
        {
            object dia = Session["dia"];
            object mes = Session["mes"];
            object exercicio = Session["exercicio"];
            // Builds "dia/mes/exercicio", for example dia 5, mes 3, exercicio 2013 gives
            // "5/3/2013". Convert.ToDateTime parses it with the current culture, so whether 5 is
            // the day or the month depends on that culture.
            string data = dia + "/" + mes + "/" + exercicio;
            DataSet ds = new DataSet();
            SqlConnection cn = null;
            try
            {
                cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
                SqlDataAdapter da = new SqlDataAdapter("spDespesasEmpenhadasGeral", cn);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Entidade", SqlDbType.Int, 0, "entidade")).Value = Entidade;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Exercicio", SqlDbType.Int, 0, "exercicio")).Value = Session["exercicio"];
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataInicial", SqlDbType.SmallDateTime, 0, "DataInicial")).Value = Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataFinal", SqlDbType.SmallDateTime, 0, "DataFinal")).Value = Convert.ToDateTime(data);
                // gv1 and gv2 send @EmpenhoTipo 1, while gv3's query sends 0.
                da.SelectCommand.Parameters.Add(new SqlParameter("@EmpenhoTipo", SqlDbType.Int, 0, "empenhoTipo")).Value = 1;
                cn.Open();
                // Fill returns the number of rows added across the DataSet. Zero rows shows the
                // no-records message instead of binding.
                int i = da.Fill(ds);
                if (i != 0)
                {
                    gv1.DataSource = ds;
                    gv1.DataBind();
                }
                else
                {
                    gv1.Visible = false;
                    lblMsg.Visible = true;
                    lblMsg.Text = "Não há registros para data pesquisada!";
                }
            }
            catch (Exception ex)
            {
                // Any database or date-parse failure leaves the grid unbound, with the message.
                string l = ex.Message;
                lblMsg.Visible = true;
                lblMsg.Text = "Erro ao carregar os dados.";
            }
            finally
            {
                // cn is created as the first statement in try. If the connection-string lookup
                // throws there, cn is still null here.
                cn.Close();
            }
        }

        /// <summary>
        /// Same flow as ListarResultadosEmpenhadas, but it calls spDespesasLiquidadasGeral and
        /// fills gv2.
        /// </summary>
        private void ListarResultadosLiquidadas()
        {
            object dia = Session["dia"];
            object mes = Session["mes"];
            object exercicio = Session["exercicio"];
            // Same day string and culture-dependent parse as in ListarResultadosEmpenhadas.
            string data = dia + "/" + mes + "/" + exercicio;
            DataSet ds = new DataSet();
            SqlConnection cn = null;
            try
            {
                cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
                SqlDataAdapter da = new SqlDataAdapter("spDespesasLiquidadasGeral", cn);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Entidade", SqlDbType.Int, 0, "entidade")).Value = Entidade;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Exercicio", SqlDbType.Int, 0, "exercicio")).Value = Session["exercicio"];
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataInicial", SqlDbType.SmallDateTime, 0, "DataInicial")).Value = Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataFinal", SqlDbType.SmallDateTime, 0, "DataFinal")).Value = Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(new SqlParameter("@EmpenhoTipo", SqlDbType.Int, 0, "empenhoTipo")).Value = 1;
                cn.Open();
                // Zero rows hides gv2 and shows the message, but Page_Load then sets gv2 visible
                // again.
                int i = da.Fill(ds);
                if (i != 0)
                {
                    gv2.DataSource = ds;
                    gv2.DataBind();
                }
                else
                {
                    gv2.Visible = false;
                    lblMsg.Visible = true;
                    lblMsg.Text = "Não há registros para data pesquisada!";
                }
            }
            catch (Exception ex)
            {
                string l = ex.Message;
                lblMsg.Visible = true;
                lblMsg.Text = "Erro ao carregar os dados.";
            }
            finally
            {
                cn.Close();
            }
        }
        private void ListarResultadosPagas()
        {
            object dia = Session["dia"];
            object mes = Session["mes"];
            object exercicio = Session["exercicio"];
            string data = dia + "/" + mes + "/" + exercicio;
            DataSet ds = new DataSet();
            SqlConnection cn = null;
            try
            {
                cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
                SqlDataAdapter da = new SqlDataAdapter("spDespesasPagasGeral", cn);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Entidade", SqlDbType.Int, 0, "entidade")).Value = Entidade;
                da.SelectCommand.Parameters.Add(new SqlParameter("@Exercicio", SqlDbType.Int, 0, "exercicio")).Value = Session["exercicio"];
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataInicial", SqlDbType.SmallDateTime, 0, "DataInicial")).Value = Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(new SqlParameter("@DataFinal", SqlDbType.SmallDateTime, 0, "DataFinal")).Value = Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(new SqlParameter("@EmpenhoTipo", SqlDbType.Int, 0, "empenhoTipo")).Value = 0;
                cn.Open();
                // Zero rows hides gv3 and shows the message, but Page_Load then sets gv3 visible
                // again.
                int i = da.Fill(ds);
                if (i != 0)
                {
                    gv3.DataSource = ds;
                    gv3.DataBind();
                }
                else
                {
                    gv3.Visible = false;
                    lblMsg.Visible = true;
                    lblMsg.Text = "Não há registros para data pesquisada!";
                }


            }
            catch (Exception ex)
            {
                string l = ex.Message;
                lblMsg.Visible = true;
                lblMsg.Text = "Erro ao carregar os dados.";
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Clears the whole session, including exercicio, tipo and every report key stored by the
        /// gv1 callback, before returning to the start page.
        /// </summary>
        protected void btnVoltar_Onclick(object sender, EventArgs e)
        {
            Session.RemoveAll();
            Response.Redirect("~/Default.aspx");
        }
        /// <summary>
        /// Reloads this page with the session kept, so Page_Load repeats the same day and tipo
        /// query.
        /// </summary>
        protected void btnVoltarGrid_Onclick(object sender, EventArgs e)
        {
            Response.Redirect("~/resultadoDespesa.aspx");
        }
        /// <summary>
        /// Reads the clicked gv1 row into locals and then into session keys for Imprimir. The
        /// direct casts require every column to be present and non-null with exactly the CLR type
        /// named; a DBNull or, say, an int where decimal is expected throws InvalidCastException.
        /// </summary>
        protected void gv1_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            DateTime DT_EMPENHO = (DateTime)gv1.GetRowValues(e.VisibleIndex, "DT_EMPENHO");
            decimal CD_EMPENHO = (decimal)gv1.GetRowValues(e.VisibleIndex, "CD_EMPENHO");
            int CD_PEDIDO = (int)gv1.GetRowValues(e.VisibleIndex, "cd_pedido");
            string DS_PROCESSO = (string)gv1.GetRowValues(e.VisibleIndex, "DS_PROCESSO");
            int CD_FICHA = (int)gv1.GetRowValues(e.VisibleIndex, "CD_FICHA");
            int CD_FORNECEDOR = (int)gv1.GetRowValues(e.VisibleIndex, "CD_FORNECEDOR");
            string NM_FORNECEDOR = (string)gv1.GetRowValues(e.VisibleIndex, "NM_FORNECEDOR");
            string NR_CPFCNPJ = (string)gv1.GetRowValues(e.VisibleIndex, "NR_CPFCNPJ");
            string ds_banco = (string)gv1.GetRowValues(e.VisibleIndex, "ds_banco");
            string ds_agencia = (string)gv1.GetRowValues(e.VisibleIndex, "ds_agencia");
            string ds_dig_agencia = (string)gv1.GetRowValues(e.VisibleIndex, "ds_dig_agencia");
            string ds_conta = (string)gv1.GetRowValues(e.VisibleIndex, "ds_conta");
            string ds_dig_conta = (string)gv1.GetRowValues(e.VisibleIndex, "ds_dig_conta");
            string ds_endereco = (string)gv1.GetRowValues(e.VisibleIndex, "ds_endereco");
            string ds_cidade = (string)gv1.GetRowValues(e.VisibleIndex, "ds_cidade");
            string ds_uf = (string)gv1.GetRowValues(e.VisibleIndex, "ds_uf");
            string ds_Cep = (string)gv1.GetRowValues(e.VisibleIndex, "ds_Cep");
            string ds_Local_Entrega = (string)gv1.GetRowValues(e.VisibleIndex, "ds_Local_Entrega");
            string NR_LICITACAO = (string)gv1.GetRowValues(e.VisibleIndex, "NR_LICITACAO");
            string TP_MODALIDADE = (string)gv1.GetRowValues(e.VisibleIndex, "TP_MODALIDADE");
            string ds_condicao_Pagto = (string)gv1.GetRowValues(e.VisibleIndex, "ds_condicao_Pagto");
            string ds_Prazo_entrega = (string)gv1.GetRowValues(e.VisibleIndex, "ds_Prazo_entrega");
            string ds_validade = (string)gv1.GetRowValues(e.VisibleIndex, "ds_validade");
            string CD_ORGAO = (string)gv1.GetRowValues(e.VisibleIndex, "CD_ORGAO");
            string NM_ORGAO = (string)gv1.GetRowValues(e.VisibleIndex, "NM_ORGAO");
            string CD_UNIDADEORCAMENTARIA = (string)gv1.GetRowValues(e.VisibleIndex, "CD_UNIDADEORCAMENTARIA");
            string NM_UNIDADEORCAMENTARIA = (string)gv1.GetRowValues(e.VisibleIndex, "NM_UNIDADEORCAMENTARIA");
            string CD_UNIDADEEXECUTORA = (string)gv1.GetRowValues(e.VisibleIndex, "CD_UNIDADEEXECUTORA");
            string NM_UNIDADEEXECUTORA = (string)gv1.GetRowValues(e.VisibleIndex, "NM_UNIDADEEXECUTORA");
            Int16 CD_FUNCAO = (Int16)gv1.GetRowValues(e.VisibleIndex, "CD_FUNCAO");
            Int16 CD_SUBFUNCAO = (Int16)gv1.GetRowValues(e.VisibleIndex, "CD_SUBFUNCAO");
            string CD_PROGRAMA = (string)gv1.GetRowValues(e.VisibleIndex, "CD_PROGRAMA");
            string CD_ACAO = (string)gv1.GetRowValues(e.VisibleIndex, "CD_ACAO");
            string NM_ACAO = (string)gv1.GetRowValues(e.VisibleIndex, "NM_ACAO");
            decimal CD_CATEGORIA = (decimal)gv1.GetRowValues(e.VisibleIndex, "CD_CATEGORIA");
            string NM_CATEGORIA = (string)gv1.GetRowValues(e.VisibleIndex, "NM_CATEGORIA");
            int cd_atuacao = (int)gv1.GetRowValues(e.VisibleIndex, "cd_atuacao");
            string CD_FONTERECURSO = (string)gv1.GetRowValues(e.VisibleIndex, "CD_FONTERECURSO");
            string NM_FONTERECURSO = (string)gv1.GetRowValues(e.VisibleIndex, "NM_FONTERECURSO");
            int cd_AtivoNaoFinanceiro = (int)gv1.GetRowValues(e.VisibleIndex, "cd_AtivoNaoFinanceiro");
            string ds_AtivoNaoFinanceiroReduzido = (string)gv1.GetRowValues(e.VisibleIndex, "ds_AtivoNaoFinanceiroReduzido");
            int cd_PassivoNaoFinanceiro = (int)gv1.GetRowValues(e.VisibleIndex, "cd_PassivoNaoFinanceiro");
            string ds_PassivoNaoFinanceiroReduzido = (string)gv1.GetRowValues(e.VisibleIndex, "ds_PassivoNaoFinanceiroReduzido");
            decimal vl_DotacaoAtual = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_DotacaoAtual");
            decimal vl_empenhadoAnterior = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_empenhadoAnterior");
            decimal VL_EMPENHADO = (decimal)gv1.GetRowValues(e.VisibleIndex, "VL_EMPENHADO");
            decimal vl_Saldo = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Saldo");
            decimal vl_Cota1 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota1");
            decimal vl_Cota2 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota2");
            decimal vl_Cota3 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota3");
            decimal vl_Cota4 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota4");
            decimal vl_Cota5 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota5");
            decimal vl_Cota6 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota6");
            decimal vl_Cota7 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota7");
            decimal vl_Cota8 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota8");
            decimal vl_Cota9 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota9");
            decimal vl_Cota10 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota10");
            decimal vl_Cota11 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota11");
            decimal vl_Cota12 = (decimal)gv1.GetRowValues(e.VisibleIndex, "vl_Cota12");
            string DS_HISTORICO = (string)gv1.GetRowValues(e.VisibleIndex, "DS_HISTORICO");

            // Stored as a short date string in the current culture, so the report prints it as
            // text, not as a date.
            Session.Add("DT_EMPENHO", DT_EMPENHO.ToShortDateString());
            // Kept as decimal here. Imprimir and the three lookups turn it into a string with
            // Convert.ToString to use as the @param value.
            Session.Add("CD_EMPENHO", CD_EMPENHO);
            Session.Add("CD_PEDIDO", CD_PEDIDO);
            Session.Add("DS_PROCESSO", DS_PROCESSO);
            Session.Add("CD_FICHA", CD_FICHA);
            // Joins code and name with " - ", so code 12 and name "X" become "12 - X". The agency,
            // account, body and other combined keys below follow the same pattern.
            Session.Add("FORNECEDOR", CD_FORNECEDOR + " - " + NM_FORNECEDOR);
            Session.Add("NR_CPFCNPJ", NR_CPFCNPJ);
            Session.Add("DS_BANCO", ds_banco);
            // The digit part comes first here, so ds_dig_agencia "7" and ds_agencia "1234" give "7
            // - 1234". DS_CONTA uses the same order.
            Session.Add("DS_AGENCIA", ds_dig_agencia + " - " + ds_agencia);
            Session.Add("DS_CONTA", ds_dig_conta + " - " + ds_conta);
            Session.Add("DS_ENDERECO", ds_endereco + " - " + ds_cidade + " - " + ds_uf);
            Session.Add("DS_CEP", ds_Cep);
            Session.Add("DS_LOCAL_ENTREGA", ds_Local_Entrega);
            // TP_MODALIDADE and NR_LICITACAO are joined with no separator.
            Session.Add("NR_LICITACAOMODALIDADE", TP_MODALIDADE + NR_LICITACAO);
            Session.Add("DS_CONDICAO_PAGAMENTO", ds_condicao_Pagto);
            Session.Add("DS_PRAZO_ENTREGA", ds_Prazo_entrega);
            Session.Add("DS_VALIDADE", ds_validade);
            Session.Add("CD_ORGAO", CD_ORGAO + " - " + NM_ORGAO);
            Session.Add("CD_UNIDADEORCAMENTARIA", CD_UNIDADEORCAMENTARIA + " - " + NM_UNIDADEORCAMENTARIA);
            Session.Add("CD_UNIDADEEXECUTORA", CD_UNIDADEEXECUTORA + " - " + NM_UNIDADEEXECUTORA);
            // Stored as the Int16 read from the row. Imprimir prints it through Convert.ToString.
            Session.Add("CD_FUNCAO", CD_FUNCAO);
            Session.Add("CD_SUBFUNCAO", CD_SUBFUNCAO);
            Session.Add("CD_PROGRAMA", CD_PROGRAMA);
            Session.Add("CD_ACAO", CD_ACAO + " - " + NM_ACAO);
            Session.Add("CD_CATEGORIA", CD_CATEGORIA + " - " + NM_CATEGORIA);
            Session.Add("CD_ATUACAO", cd_atuacao);
            Session.Add("CD_RECURSO", CD_FONTERECURSO + " - " + NM_FONTERECURSO);
            Session.Add("CD_ATIVONAOFINANCEIRO", cd_AtivoNaoFinanceiro + " - " + ds_AtivoNaoFinanceiroReduzido);
            Session.Add("CD_PASSIVONAOFINANCEIRO", cd_PassivoNaoFinanceiro + " - " + ds_PassivoNaoFinanceiroReduzido);
            Session.Add("VL_DOTACAOATUAL", vl_DotacaoAtual);
            Session.Add("VL_EMPENHADOANTERIOR", vl_empenhadoAnterior);
            Session.Add("VL_EMPENHADO", VL_EMPENHADO);
            Session.Add("VL_SALDO", vl_Saldo);
            Session.Add("DS_HISTORICO", DS_HISTORICO);
            // The twelve monthly values are kept as decimals. Imprimir formats each with "N2".
            Session.Add("VL_COTA1", vl_Cota1);
            Session.Add("VL_COTA2", vl_Cota2);
            Session.Add("VL_COTA3", vl_Cota3);
            Session.Add("VL_COTA4", vl_Cota4);
            Session.Add("VL_COTA5", vl_Cota5);
            Session.Add("VL_COTA6", vl_Cota6);
            Session.Add("VL_COTA7", vl_Cota7);
            Session.Add("VL_COTA8", vl_Cota8);
            Session.Add("VL_COTA9", vl_Cota9);
            Session.Add("VL_COTA10", vl_Cota10);
            Session.Add("VL_COTA11", vl_Cota11);
            Session.Add("VL_COTA12", vl_Cota12);

            // Every key above is written for any custom button, because the writes come before
            // this check. Only the "Nota" button switches the view and builds the report.
            // Session.Add replaces an existing key, so a later click overwrites the previous row's
            // values.
            switch (e.ButtonID)
            {
                case "Nota":
                    // Index 1 is the MultiView's second view, where the report preview is
                    // displayed.
                    mltRelatorio.ActiveViewIndex = 1;

                    isImprime = true;
                    
                    this.Imprimir();

                    break;
            }

        }
        protected void gv1_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            
        }

        protected void gv1_HtmlCommandCellPrepared(object sender, ASPxGridViewTableCommandCellEventArgs e)
        {
            
        }
        protected void mltRelatorio_ActiveViewChanged(object sender, EventArgs e)
        {
            int index = this.mltRelatorio.ActiveViewIndex;
        }

        /// <summary>
        /// Finds the ReportViewer with ID "repView" inside wucRelatorioPreview before base.OnInit
        /// and hooks its Load event. The cast and the += require that control to exist with that
        /// type. Hooking here means each load of the viewer rebuilds the report from session, not
        /// only the "Nota" callback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            repView = (ReportViewer)wucRelatorioPreview.FindControl("repView");
            repView.Load += new EventHandler(repView_Load);
            base.OnInit(e);
        }

        private void repView_Load(object sender, EventArgs e)
        {
            this.Imprimir();
        }

        /// <summary>
        /// Creates a new XtraReport1 on each call and fills its labels from session keys. Labels
        /// whose key is absent keep their design-time text. FindControl(name, true) searches nested
        /// bands; a label name not found in the report would give null and throw on .Text.
        /// </summary>
        protected void Imprimir()
        {
            XtraReport1 reportes = new XtraReport1();

            if (Session["nmCliente"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel2", true)).Text = Convert.ToString(Session["nmCliente"]);
            }
            if (Session["DT_EMPENHO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel3", true)).Text = Convert.ToString(Session["DT_EMPENHO"]);
            }
            if (Session["CD_EMPENHO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel77", true)).Text = Convert.ToString(Session["CD_EMPENHO"]);
            }
            if (Session["DS_PROCESSO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel7", true)).Text = Convert.ToString(Session["DS_PROCESSO"]);
            }
            if (Session["CD_FICHA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel8", true)).Text = Convert.ToString(Session["CD_FICHA"]);
            }
            if (Session["FORNECEDOR"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel10", true)).Text = Convert.ToString(Session["FORNECEDOR"]);
            }
            if (Session["NR_CPFCNPJ"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel13", true)).Text = Convert.ToString(Session["NR_CPFCNPJ"]);
            }
            if (Session["DS_BANCO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel15", true)).Text = Convert.ToString(Session["DS_BANCO"]);
            }
            if (Session["DS_AGENCIA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel17", true)).Text = Convert.ToString(Session["DS_AGENCIA"]);
            }
            if (Session["DS_CONTA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel19", true)).Text = Convert.ToString(Session["DS_CONTA"]);
            }       
            if (Session["DS_ENDERECO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel21", true)).Text = Convert.ToString(Session["DS_ENDERECO"]);
            }
            if (Session["DS_CEP"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel23", true)).Text = Convert.ToString(Session["DS_CEP"]);
            }
            if (Session["DS_LOCAL_ENTREGA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel25", true)).Text = Convert.ToString(Session["DS_LOCAL_ENTREGA"]);
            }
            if (Session["NR_LICITACAOMODALIDADE"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel30", true)).Text = Convert.ToString(Session["NR_LICITACAOMODALIDADE"]);
            }
            if (Session["DS_CONDICAO_PAGAMENTO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel31", true)).Text = Convert.ToString(Session["DS_CONDICAO_PAGAMENTO"]);
            }
            if (Session["DS_PRAZO_ENTREGA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel32", true)).Text = Convert.ToString(Session["DS_PRAZO_ENTREGA"]);
            }
            if (Session["DS_VALIDADE"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel33", true)).Text = Convert.ToString(Session["DS_VALIDADE"]);
            }
            if (Session["CD_ORGAO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel40", true)).Text = Convert.ToString(Session["CD_ORGAO"]);
            }
            if (Session["CD_UNIDADEORCAMENTARIA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel41", true)).Text = Convert.ToString(Session["CD_UNIDADEORCAMENTARIA"]);
            }
            if (Session["CD_UNIDADEEXECUTORA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel42", true)).Text = Convert.ToString(Session["CD_UNIDADEEXECUTORA"]);
            }
            if (Session["CD_FUNCAO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel43", true)).Text = Convert.ToString(Session["CD_FUNCAO"]);
            }
            if (Session["CD_SUBFUNCAO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel44", true)).Text = Convert.ToString(Session["CD_SUBFUNCAO"]);
            }
            if (Session["CD_PROGRAMA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel45", true)).Text = Convert.ToString(Session["CD_PROGRAMA"]);
            }
            if (Session["CD_ACAO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel49", true)).Text = Convert.ToString(Session["CD_ACAO"]);
            }

            if (Session["CD_CATEGORIA"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel50", true)).Text = Convert.ToString(Session["CD_CATEGORIA"]);
            }
            if (Session["CD_ATUACAO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel51", true)).Text = Convert.ToString(Session["CD_ATUACAO"]);
            }
            if (Session["CD_RECURSO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel53", true)).Text = Convert.ToString(Session["CD_RECURSO"]);
            }
            if (Session["CD_ATIVONAOFINANCEIRO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel110", true)).Text = Convert.ToString(Session["CD_ATIVONAOFINANCEIRO"]);
            }
            if (Session["CD_PASSIVONAOFINANCEIRO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel55", true)).Text = Convert.ToString(Session["CD_PASSIVONAOFINANCEIRO"]);
            }
            // "N2" uses the current culture, so 1234.5 prints as "1,234.50" under en-US or
            // "1.234,50" under pt-BR.
            if (Session["VL_DOTACAOATUAL"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel57", true)).Text = Convert.ToDecimal(Session["VL_DOTACAOATUAL"]).ToString("N2");
            }
            if (Session["VL_EMPENHADOANTERIOR"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel59", true)).Text = Convert.ToDecimal(Session["VL_EMPENHADOANTERIOR"]).ToString("N2");
            }
            if (Session["VL_EMPENHADO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel61", true)).Text = Convert.ToDecimal(Session["VL_EMPENHADO"]).ToString("N2");
            }
            if (Session["VL_SALDO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel62", true)).Text = Convert.ToDecimal(Session["VL_SALDO"]).ToString("N2");
            }
           
            //Cota mensal
            if (Session["VL_COTA1"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel76", true)).Text = Convert.ToDecimal(Session["VL_COTA1"]).ToString("N2");
            }
            if (Session["VL_COTA2"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel84", true)).Text = Convert.ToDecimal(Session["VL_COTA2"]).ToString("N2");
            }
            if (Session["VL_COTA3"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel86", true)).Text = Convert.ToDecimal(Session["VL_COTA3"]).ToString("N2");
            }
            if (Session["VL_COTA4"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel87", true)).Text = Convert.ToDecimal(Session["VL_COTA4"]).ToString("N2");
            }
            if (Session["VL_COTA5"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel112", true)).Text = Convert.ToDecimal(Session["VL_COTA5"]).ToString("N2");
            }
            if (Session["VL_COTA6"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel113", true)).Text = Convert.ToDecimal(Session["VL_COTA6"]).ToString("N2");
            }
            if (Session["VL_COTA7"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel114", true)).Text = Convert.ToDecimal(Session["VL_COTA7"]).ToString("N2");
            }
            if (Session["VL_COTA8"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel115", true)).Text = Convert.ToDecimal(Session["VL_COTA8"]).ToString("N2");
            }
            if (Session["VL_COTA9"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel116", true)).Text = Convert.ToDecimal(Session["VL_COTA9"]).ToString("N2");
            }
            if (Session["VL_COTA10"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel117", true)).Text = Convert.ToDecimal(Session["VL_COTA10"]).ToString("N2");
            }
            if (Session["VL_COTA11"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel118", true)).Text = Convert.ToDecimal(Session["VL_COTA11"]).ToString("N2");
            }
            if (Session["VL_COTA12"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel119", true)).Text = Convert.ToDecimal(Session["VL_COTA12"]).ToString("N2");
            }

            // getVinculo removes and then refills the three vinculo keys, so it must run before
            // they are read. Without the call, a previous commitment's values could still be in
            // session.
            this.getVinculo(Convert.ToString(Session["CD_EMPENHO"]));

            // If the lookup found several rows, only the last row is shown.
            if (Session["CD_VINCULO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel126", true)).Text = Convert.ToString(Session["CD_VINCULO"]);
            }
            if (Session["DS_VINCULO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel78", true)).Text = Convert.ToString(Session["DS_VINCULO"]);
            }
            if (Session["VL_VINCULO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel128", true)).Text = Convert.ToDecimal(Session["VL_VINCULO"]).ToString("N2");
            }

            // Same remove-then-refill order as getVinculo. With several matching rows, the last
            // one read is printed.
            this.getCentroCusto(Convert.ToString(Session["CD_EMPENHO"]));

            if (Session["CD_CCUSTO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel129", true)).Text = Convert.ToString(Session["CD_CCUSTO"]);
            }
            if (Session["DS_CCUSTO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel132", true)).Text = Convert.ToString(Session["DS_CCUSTO"]);
            }
            if (Session["VL_CCUSTO"] != null)
            {
                ((XRLabel)reportes.FindControl("xrLabel131", true)).Text = Convert.ToDecimal(Session["VL_CCUSTO"]).ToString("N2");
            }
            
            ((XRPictureBox)reportes.FindControl("xrPictureBox1", true)).ImageUrl = "/PortaldaTransparencia/img/logo_prefeitura.jpg";

            // The report body's data source is the item list for this commitment, or
            // dadosRelatorio if that query throws.
            reportes.DataSource = this.listaItemNotaEmpenho(Convert.ToString(Session["CD_EMPENHO"]));

            // The viewer shows whichever report object was assigned last. When both the callback
            // and the viewer's Load call Imprimir in one request, the later call's report is the
            // one kept.
            repView.Report = reportes;

        }

        /// <summary>
        /// Loads one entity code, description and amount per matching row for the commitment into
        /// session, filtering on cd_empenhob=0. Each row read overwrites the same three keys, so
        /// the last row wins. No row, or a swallowed error, leaves the keys absent.
        /// </summary>
        private void getVinculo(string cdEmpenho)
        {

            SqlCommand cmd = null;
            SqlDataReader dr = null;
            SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
            // Cleared before the query so a commitment with no rows does not show the previous
            // commitment's values.
            Session.Remove("CD_VINCULO");
            Session.Remove("DS_VINCULO");
            Session.Remove("VL_VINCULO");

            try
            {
                cn.Open();
                string query = "select cd_entidade, ds_vinculo, vl_vinculado from contvinculosempenho ve inner join contvinculos c on c.cd_vinculo=ve.cd_vinculo where cd_empenho=@param and cd_empenhob=0";
                cmd = new SqlCommand(query);
                cmd.Connection = cn;
                // The commitment number is sent as NVarChar text built from the decimal with
                // Convert.ToString, and it is bound as a parameter, not concatenated into the SQL.
                cmd.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_empenho")).Value = cdEmpenho;

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Session.Add("CD_VINCULO", dr["cd_entidade"]);
                    Session.Add("DS_VINCULO", dr["ds_vinculo"]);
                    Session.Add("VL_VINCULO", dr["vl_vinculado"]);
                }
            }

            catch (Exception e)
            {
                string messagem = e.Message;
            }
            finally
            {
                if (dr != null) dr.Close();
                cn.Close();
            }
        }

        /// <summary>
        /// Same pattern as getVinculo, for the cost-center code, description and amount. It clears
        /// the three keys, then keeps the last matching row with cd_empenhob=0.
        /// </summary>
        private void getCentroCusto(string cdEmpenho)
        {

            SqlCommand cmd = null;
            SqlDataReader dr = null;
            SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
            Session.Remove("CD_CCUSTO");
            Session.Remove("DS_CCUSTO");
            Session.Remove("VL_CCUSTO");

            try
            {
                cn.Open();
                string query = "SELECT ce.cd_ccusto, ds_ccusto, vl_ccustoemp FROM CONTCCUSTOEMPENHO as ce inner join contcentrocusto as cc on cc.cd_ccusto=ce.cd_ccusto where cd_empenho=@param and cd_empenhob=0";
                cmd = new SqlCommand(query);
                cmd.Connection = cn;
                cmd.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_empenho")).Value = cdEmpenho;

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Session.Add replaces these keys on each row, so after the loop they hold the
                    // last row read.
                    Session.Add("CD_CCUSTO", dr["cd_ccusto"]);
                    Session.Add("DS_CCUSTO", dr["ds_ccusto"]);
                    Session.Add("VL_CCUSTO", dr["vl_ccustoemp"]);
                }
            }

            catch (Exception e)
            {
                string messagem = e.Message;
            }
            finally
            {
                if (dr != null) dr.Close();
                cn.Close();
            }
        }

        /// <summary>
        /// Returns the commitment's item rows with cd_empenhob=0 as a List&lt;NotaEmpenho&gt; in
        /// reader order. No rows gives an empty list, not null. If anything throws, including a
        /// conversion in PopularNotaEmpenho, it returns dadosRelatorio instead, which may be null.
        /// </summary>
        private object listaItemNotaEmpenho(string cd_Empenho)
        {

            SqlCommand cmd = null;
            SqlDataReader dr = null;
            SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);

            try
            {
                cn.Open();
                string query = "select * from CONTITENSEMPENHO where cd_Empenho=@param and cd_empenhob=0";
                cmd = new SqlCommand(query);
                cmd.Connection = cn;
                cmd.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_empenho")).Value = cd_Empenho;

                dr = cmd.ExecuteReader();
                NotaEmpenho itemNotaEmpenho = null;
                List<NotaEmpenho> itemNotaEmpenhoAssinatura = new List<NotaEmpenho>();

                while (dr.Read())
                {
                    // Each row becomes a new object. Assigning the shared local first has no
                    // effect beyond that add.
                    itemNotaEmpenho = PopularNotaEmpenho(dr);
                    itemNotaEmpenhoAssinatura.Add(itemNotaEmpenho);
                }

                return itemNotaEmpenhoAssinatura;
            }

            catch (Exception e)
            {
                string messagem = e.Message;
                return dadosRelatorio;
            }
            finally
            {
                if (dr != null) dr.Close();
                cn.Close();
            }
        }

        /// <summary>
        /// Maps one CONTITENSEMPENHO row to the report's item type. Every field is read through
        /// Convert.ToString, where DBNull becomes an empty string, except valorTotal.
        /// Convert.ToDecimal throws InvalidCastException on DBNull, which sends
        /// listaItemNotaEmpenho to its fallback.
        /// </summary>
        private NotaEmpenho PopularNotaEmpenho(IDataReader dr)
        {
            return new NotaEmpenho
            {
                item = Convert.ToString(dr["cd_sequencia"]),
                codigo = Convert.ToString(dr["cd_empenho"]),
                quantidade = Convert.ToString(dr["qt_quantidade"]),
                unidade = Convert.ToString(dr["ds_unidade"]),
                descricao = Convert.ToString(dr["ds_descricao"]),
                valorTotal = Convert.ToDecimal(dr["vl_total"]),
                valorUnitario = Convert.ToString(dr["vl_unitario"]),
            };
        }
    }
}
