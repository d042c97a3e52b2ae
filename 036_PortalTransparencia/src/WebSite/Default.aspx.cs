/*
 * Fills three groups of date selectors (expense, revenue and other documents) from SQL Server
 * data, keeps each group's current choice through rebinding, and on submit copies the choices into
 * Session and redirects to a result or download page. Page_Load runs a fixed order:
 * exibeOutrasInfo reads permissions and the year range from the "sqlTrans" database,
 * CarregarDadosGeral reads the publication date for the chosen year from a per-year database, and
 * CarregarDocumento lists document types. Fields such as yearI, yearF, dataD and dataR are written
 * by earlier steps and read by later ones, so that order must hold. Session keys like exeD, mesD
 * and diaD carry a selection across a rebind: each is saved before the list is rebound, written
 * back into the control afterwards, then removed.
 */
namespace WebSite
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using System;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.Configuration;

   /// <summary>
    /// Page Class Default
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Reads the "sqlTrans" connection string from configuration on every access. Permissions,
        /// the year range, document types and documents all come from this database, while expense
        /// and revenue dates come from the per-year databases.
        /// </summary>
        public static string ConnectionStringTrans
        {
            get
            {
                return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString;
            }
        }

        /// <summary>
        /// Text of the ds_Valor column for the expense publication parameter. It is parsed with
        /// Convert.ToDateTime to cap the month and day lists, so its format must parse under the
        /// current culture.
        /// </summary>
        public string dataD;
        public string dataR;
        public string dataO;
        public string exeD;
        public string exeO;
        /// <summary>
        /// Date of the last TRANSDocumento row read by the document loaders. It starts at the time
        /// the page instance was created.
        /// </summary>
        public DateTime dataT = DateTime.Now;
        public string mesO;
        public string diaO;
        /// <summary>
        /// Month number from 1 to 12, produced by convertMesInt from the selected month name.
        /// </summary>
        public int mesD;
        public int diaD;
        public int tipoD;
        public int tipoT;
        public string exeR;
        public string nmDoc;
        public int mesR;
        public int diaR;
        public int tipoR;
        /// <summary>
        /// Permission code from the last transpermissao row read.
        /// </summary>
        public int chkT;
        /// <summary>
        /// Inclusive bounds of the exercise year lists, which are built from yearF down to yearI.
        /// Both stay 0 if exibeOutrasInfo fails before reading a row.
        /// </summary>
        public int yearI;
        public int yearF;
        public string nmCliente;
        /// <summary>
        /// Set to true by either day-count method when the selected year is a leap year. Once true,
        /// it stays true for the rest of this page instance, and February then yields 29 days in
        /// both day-count methods.
        /// </summary>
        public bool anobissexto = false;
        public int year;

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="sender">object event sender</param>
        /// <param name="e">event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // exibeOutrasInfo must run first because CarregarDadosGeral falls back to yearF when
            // no year is selected and builds its year lists from yearI and yearF. On a postback
            // this runs before the control event handlers, so handlers that call
            // CarregarDadosGeral rebuild the lists a second time.
            exibeOutrasInfo();
            CarregarDadosGeral();
            CarregarDocumento();
        }

        /// <summary>
        /// Runs two queries on one connection, closing it between them. Any transpermissao row with
        /// code 0 hides the Outro control. The transbanco rows set the year range and the client
        /// name, and the client name is also stored in Session under "nmCliente".
        /// </summary>
        private void exibeOutrasInfo()
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                conn = new SqlConnection(Default.ConnectionStringTrans);
                conn.Open();

                string strSQLs;
                strSQLs = "select * from transpermissao";
                myCommand = new SqlCommand(strSQLs);
                myCommand.Connection = conn;

                myReader = myCommand.ExecuteReader();

                // Every row is checked, and a single row with code 0 is enough to hide Outro.
                // Nothing in this method sets it visible again.
                while (myReader.Read())
                {
                    chkT = Convert.ToInt32(myReader["cd_Permissao"]);
                    if (chkT == 0)
                    {
                        Outro.Visible = false;
                    }

                }
                // The first reader is closed before the connection is reused, because a
                // SqlConnection allows only one open reader unless multiple active result sets are
                // enabled.
                myReader.Close();
                conn.Close();

                conn.Open();
                string strSQLs2;
                strSQLs2 = "select * from transbanco";
                myCommand = new SqlCommand(strSQLs2);
                myCommand.Connection = conn;
                myReader = myCommand.ExecuteReader();
                // When transbanco has several rows, the values from the last row read win.
                while (myReader.Read())
                {
                    yearI = Convert.ToInt32(myReader["nr_AnoInicial"]);
                    yearF = Convert.ToInt32(myReader["nr_AnoFinal"]);
                    nmCliente = Convert.ToString(myReader["nm_Cliente"]);
                    Session.Add("nmCliente", nmCliente);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }
               
        }       
        
        /// <summary>
        /// Loads expense data first, then revenue data. Each uses its own connection and its own
        /// group of controls, so a failure in one does not stop the other.
        /// </summary>
        private void CarregarDadosGeral()
        {
            carregaDataPublicacaoDespesa();
            carregaDataPublicacaoReceita();
        }

        /// <summary>
        /// Chooses the database named "sql" plus the selected year, for example year 2016 selects
        /// the connection string "sql2016". Without a selection it uses yearF. It then reads the
        /// CONTPARAMETROS row "dataparapublicacaobd" for that year into dataD and rebuilds the
        /// expense year, month and day lists.
        /// </summary>
        private void carregaDataPublicacaoDespesa()
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                // A null Value means nothing is selected yet, as on the first load.
                if (this.ddlExercicio.Value == null)
                {
                    conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + yearF].ConnectionString);
                }
                else
                {
                    var ano = this.ddlExercicio.Value;
                    conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + ano].ConnectionString);
                }

                conn.Open();

                string strSQLs;
                strSQLs = "select * from CONTPARAMETROS where cd_parametro=@param and cd_exercicio=@exerc";
                myCommand = new SqlCommand(strSQLs);
                myCommand.Connection = conn;
                myCommand.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_parametro")).Value = "dataparapublicacaobd";
                if (this.ddlExercicio.Value == null)
                {
                    myCommand.Parameters.Add(new SqlParameter("@exerc", SqlDbType.Int, 11, "cd_exercicio")).Value = yearF;
                }
                else
                {
                    myCommand.Parameters.Add(new SqlParameter("@exerc", SqlDbType.Int, 11, "cd_exercicio")).Value = this.ddlExercicio.Value;
                    // Saves the current choices before the lists are rebound. carregaExercicio,
                    // carregaMes and carregaDia read these keys back into the controls and then
                    // remove them.
                    Session.Add("exeD", this.ddlExercicio.Value);
                    Session.Add("mesD", this.ddlMes.Value);
                    Session.Add("diaD", this.ddlDia.Value);

                }

                myReader = myCommand.ExecuteReader();

                // If several rows match, the last one wins. If none match, dataD keeps its earlier
                // value, and a null dataD converts to DateTime.MinValue, which leaves only January
                // and day 1 in the lists.
                while (myReader.Read())
                {
                    dataD = Convert.ToString(myReader["ds_Valor"]);
                }

                // The lists are rebuilt only after dataD has been read. An exception earlier in
                // the try block skips the rebuild and leaves the previous list contents in place.
                carregaDadosDespesas();
            }
            catch (Exception ex)
            {
                String s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Mirrors the expense loader for revenue. It uses the parameter "dataparapublicacaobr",
        /// fills dataR, and uses the Receita controls and the exeR, mesR and diaR Session keys.
        /// </summary>
        private void carregaDataPublicacaoReceita()
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                if (this.ddlExercicioReceita.Value == null)
                {
                    conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + yearF].ConnectionString);
                }
                else
                {
                    var ano = this.ddlExercicioReceita.Value;
                    conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + ano].ConnectionString);
                }

                conn.Open();

                string strSQLs;
                strSQLs = "select * from CONTPARAMETROS where cd_parametro=@param and cd_exercicio=@exerc";
                myCommand = new SqlCommand(strSQLs);
                myCommand.Connection = conn;
                myCommand.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_parametro")).Value = "dataparapublicacaobr";
                if (this.ddlExercicioReceita.Value == null)
                {
                    myCommand.Parameters.Add(new SqlParameter("@exerc", SqlDbType.Int, 11, "cd_exercicio")).Value = yearF;
                }
                else
                {
                    myCommand.Parameters.Add(new SqlParameter("@exerc", SqlDbType.Int, 11, "cd_exercicio")).Value = this.ddlExercicioReceita.Value;
                    Session.Add("exeR", this.ddlExercicioReceita.Value);
                    Session.Add("mesR", this.ddlMesReceita.Value);
                    Session.Add("diaR", this.ddlDiaReceita.Value);
                }

                myReader = myCommand.ExecuteReader();

                while (myReader.Read())
                {
                    dataR = Convert.ToString(myReader["ds_Valor"]);
                }

                carregaDadosReceitas();
            }
            catch (Exception ex)
            {
                String s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// The year list is built before the month list, and the month loader goes on to build the
        /// day list from the month it has just restored.
        /// </summary>
        private void carregaDadosDespesas()
        {
            carregaExercicio();
            carregaMes();
        }

        /// <summary>
        /// Lists years in descending order. For example, yearI 2013 and yearF 2016 give 2016, 2015,
        /// 2014, 2013. If yearI is greater than yearF, the list is empty.
        /// </summary>
        private void carregaExercicio()
        {
            var sessionValue = Session["exeD"];
            List<int> year = new List<int>();
          
            for (int i = yearF; i >= yearI; i--)
            {
                
                year.Add(i);
            }
                                 
            this.ddlExercicio.DataSource = year;
            this.ddlExercicio.DataBind();
            // Restores the choice saved before rebinding. When the key is absent, Convert.ToString
            // on a null object gives an empty string.
            this.ddlExercicio.Value = Convert.ToString(sessionValue);
            Session.Remove("exeD");
        }

        /// <summary>
        /// Offers months from January through the month of dataD, so a publication date in July
        /// gives Janeiro to Julho and later months cannot be chosen.
        /// </summary>
        private void carregaMes()
        {
            var sessionValue = Session["mesD"];
            int dataBase = Convert.ToDateTime(dataD).Month;
            List<string> month = new List<string>();
            for (int i = 1; i <= dataBase; i++)
            {
                string mesString = convertMesString(i);
                month.Add(mesString);
            }

            this.ddlMes.DataSource = month;
            this.ddlMes.DataBind();
            this.ddlMes.Value = Convert.ToString(sessionValue);
            Session.Remove("mesD");
            carregaDiaCorretoDespesa();
        }

        /// <summary>
        /// Chooses how many days to offer. With no day selected, or with a month other than the
        /// publication month, the whole month is listed. In the publication month, the list stops
        /// at the published day. For example, with a publication date of 15 July, Julho gives days
        /// 1 to 15 and Junho gives days 1 to 30.
        /// </summary>
        private void carregaDiaCorretoDespesa()
        {
            var dataV = ddlDia.Value;
            var mesBanco = ddlMes.Value;
            if (dataV == "")
            {
                CarregaDD();
                return;
            }
            else
            {
                int data = Convert.ToDateTime(dataD).Month;
                // Converts the month name back to a number. An unrecognised or empty name becomes
                // 1.
                int mesConversao = this.convertMesInt(Convert.ToString(this.ddlMes.Value));
                mesD = mesConversao;
                if (data != mesD)
                {
                    CarregaDD();
                    return;
                }
                else
                {
                    carregaDia();
                }                
            }
        }

        /// <summary>
        /// Lists every day of the selected month. The current day is saved to Session and read back
        /// so that it survives the rebinding.
        /// </summary>
        private void CarregaDD()
        {
            Session.Add("diaD", ddlDia.Value);
            var sessionValue = Session["diaD"];
            // The day count depends on the month name and on the year selected in ddlExercicio.
            // For example, Fevereiro gives 29 in 2016 and 28 in 2015.
            int day = this.validaQntDiasDespesas(Convert.ToString(this.ddlMes.Value));
            int dataBase = day;
            List<int> days = new List<int>();
            for (int i = 1; i <= dataBase; i++)
            {
                days.Add(i);
            }

            this.ddlDia.DataSource = days;
            this.ddlDia.DataBind();
            this.ddlDia.Value = Convert.ToString(sessionValue);
            Session.Remove("diaD");
        }

        /// <summary>
        /// Lists days 1 through the day of dataD. It restores the diaD value saved by
        /// carregaDataPublicacaoDespesa.
        /// </summary>
        private void carregaDia()
        {
            var sessionValue = Session["diaD"];
            int dataBase = Convert.ToDateTime(dataD).Day;
            List<int> days = new List<int>();
            for (int i = 1; i <= dataBase; i++)
            {
                days.Add(i);
            }

            this.ddlDia.DataSource = days;
            this.ddlDia.DataBind();
            this.ddlDia.Value = Convert.ToString(sessionValue);
            Session.Remove("diaD");
        }

        /// <summary>
        /// Revenue counterpart of carregaDadosDespesas, with the same order: years, then months,
        /// then days.
        /// </summary>
        private void carregaDadosReceitas()
        {
            carregaExercicioReceita();
            carregaMesReceita();
        }

        /// <summary>
        /// Builds the same descending year range for the revenue year list and restores exeR.
        /// </summary>
        private void carregaExercicioReceita()
        {
            var sessionValue = Session["exeR"];
            List<int> year = new List<int>();
            for (int i = yearF; i >= yearI; i--)
            {
                year.Add(i);
            }

            this.ddlExercicioReceita.DataSource = year;
            this.ddlExercicioReceita.DataBind();
            this.ddlExercicioReceita.Value = Convert.ToString(sessionValue);
            Session.Remove("exeR");
        }

        /// <summary>
        /// Offers months up to the month of dataR, restores mesR, and then rebuilds the revenue
        /// days.
        /// </summary>
        private void carregaMesReceita()
        {
            var sessionValue = Session["mesR"];
            int dataBase = Convert.ToDateTime(dataR).Month;
            List<string> month = new List<string>();
            for (int i = 1; i <= dataBase; i++)
            {
                string mesString = convertMesString(i);
                month.Add(mesString);
            }

            this.ddlMesReceita.DataSource = month;
            this.ddlMesReceita.DataBind();
            this.ddlMesReceita.Value = Convert.ToString(sessionValue);
            Session.Remove("mesR");
            carregaDiaCorretoReceita();
        }

        /// <summary>
        /// Uses the same rule as carregaDiaCorretoDespesa. The full month is listed unless the
        /// selected month equals the revenue publication month, in which case the list stops at
        /// dataR's day.
        /// </summary>
        private void carregaDiaCorretoReceita()
        {
            var dataV = ddlDiaReceita.Value;
            var mesBanco = ddlMesReceita.Value;
            if (dataV == "")
            {
                CarregaDR();
                return;
            }
            else
            {
                int data = Convert.ToDateTime(dataR).Month;
                int mesConversao = this.convertMesInt(Convert.ToString(this.ddlMesReceita.Value));
                mesR = mesConversao;
                if (data != mesR)
                {
                    CarregaDR();
                    return;
                }
                else
                {
                    carregaDiaReceita();
                }
            }
        }
        /// <summary>
        /// Lists every day of the selected revenue month, preserving the current day through
        /// Session.
        /// </summary>
        private void CarregaDR()
        {
            Session.Add("diaR", ddlDiaReceita.Value);
            var sessionValue = Session["diaR"];
            int day = this.validaQntDiasReceitas(Convert.ToString(this.ddlMesReceita.Value));
            int dataBase = day;
            List<int> days = new List<int>();
            for (int i = 1; i <= dataBase; i++)
            {
                days.Add(i);
            }

            this.ddlDiaReceita.DataSource = days;
            this.ddlDiaReceita.DataBind();
            this.ddlDiaReceita.Value = Convert.ToString(sessionValue);
            Session.Remove("diaR");
        }

        /// <summary>
        /// Lists days 1 through the day of dataR and restores diaR.
        /// </summary>
        private void carregaDiaReceita()
        {
            var sessionValue = Session["diaR"];
            int dataBase = Convert.ToDateTime(dataR).Day;
            List<int> days = new List<int>();
            for (int i = 1; i <= dataBase; i++)
            {
                days.Add(i);
            }

            this.ddlDiaReceita.DataSource = days;
            this.ddlDiaReceita.DataBind();
            this.ddlDiaReceita.Value = Convert.ToString(sessionValue);
            Session.Remove("diaR");
        }
        
        /// <summary>
        /// Acts only when all four expense selections are present. It stores the year, the numeric
        /// month, the day and the expense type in Session. The keys "exercicio", "mes" and "dia"
        /// are the same ones the revenue button writes, so the later submit overwrites them.
        /// </summary>
        public void btnEnviar_Onclick(object sender, EventArgs e)
        {
            if (this.validaCamposDespesa() == true)
            {

                Session.Add("exercicio", this.ddlExercicio.Value);
                int mes = this.convertMesInt(Convert.ToString(this.ddlMes.Value));
                Session.Add("mes", mes);
                Session.Add("dia", this.ddlDia.Value);
                Session.Add("tipo", this.ddlTipoDespesa.Value);

                // Response.Redirect ends the current request, so nothing after this line runs.
                Response.Redirect("~/resultadoDespesa.aspx");

            }

        }

        /// <summary>
        /// Works like the expense submit but without a type. It stores the revenue year, numeric
        /// month and day under the shared keys.
        /// </summary>
        public void btnEnviarR_Onclick(object sender, EventArgs e)
        {
            if (this.validaCamposReceita() == true)
            {
                Session.Add("exercicio", this.ddlExercicioReceita.Value);
                int mesR = this.convertMesInt(Convert.ToString(this.ddlMesReceita.Value));
                Session.Add("mes", mesR);
                Session.Add("dia", this.ddlDiaReceita.Value);

                Response.Redirect("~/resultadoReceita.aspx");

            }

        }
                
        /// <summary>
        /// Records the new year and clears the validation highlight by setting the background to
        /// white. It then reloads both groups so the months and days match the new year's
        /// publication date.
        /// </summary>
        protected void ddlExercicio_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            
            exeD = Convert.ToString(this.ddlExercicio.Value);
            this.ddlExercicio.BackColor = System.Drawing.Color.White;
            CarregarDadosGeral();

        }

        /// <summary>
        /// Stores the month number and reloads so the day list can switch between the full month
        /// and the capped publication month.
        /// </summary>
        protected void ddlMes_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            
            int mesConversao = this.convertMesInt(Convert.ToString(this.ddlMes.Value));
            this.ddlMes.BackColor = System.Drawing.Color.White;
            mesD = mesConversao;
            
            CarregarDadosGeral();

        }

        /// <summary>
        /// Convert.ToInt32 parses the selected day text, so a value that is not numeric throws
        /// here.
        /// </summary>
        protected void ddlDia_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            diaD = Convert.ToInt32(this.ddlDia.Value);
            this.ddlDia.BackColor = System.Drawing.Color.White;
            CarregarDadosGeral();
        }
      
        /// <summary>
        /// Only clears the validation highlight, because the expense type does not affect any other
        /// list.
        /// </summary>
        protected void ddlTipoDespesa_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            this.ddlTipoDespesa.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Revenue counterpart of ddlExercicio_OnSelectedIndexChanged.
        /// </summary>
        protected void ddlExercicioReceita_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            exeR = Convert.ToString(this.ddlExercicioReceita.Value);
            this.ddlExercicioReceita.BackColor = System.Drawing.Color.White;
            CarregarDadosGeral();

        }

        /// <summary>
        /// Revenue counterpart of ddlMes_OnSelectedIndexChanged.
        /// </summary>
        protected void ddlMesReceita_OnSelectedIndexChanged(object sender, EventArgs e)
        {

            int mesConversao = this.convertMesInt(Convert.ToString(this.ddlMesReceita.Value));
            this.ddlMesReceita.BackColor = System.Drawing.Color.White;
            mesR = mesConversao;

            CarregarDadosGeral();

        }

        /// <summary>
        /// Revenue counterpart of ddlDia_OnSelectedIndexChanged.
        /// </summary>
        protected void ddlDiaReceita_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            diaR = Convert.ToInt32(this.ddlDiaReceita.Value);
            this.ddlDiaReceita.BackColor = System.Drawing.Color.White;
            CarregarDadosGeral();
        }

        /// <summary>
        /// Maps 1 to 12 to Portuguese month names, and any other number to "Janeiro". The list text
        /// is later converted back by convertMesInt, so the spellings in both methods, including
        /// the cedilla in "Março", must stay identical.
        /// </summary>
        public string convertMesString(int i)
        {

            string mesString = "";
            int tipoMes = i;
            switch (tipoMes)
            {
                case 1: mesString = "Janeiro";
                    break;
                case 2: mesString = "Fevereiro";
                    break;
                case 3: mesString = "Março";
                    break;
                case 4: mesString = "Abril";
                    break;
                case 5: mesString = "Maio";
                    break;
                case 6: mesString = "Junho";
                    break;
                case 7: mesString = "Julho";
                    break;
                case 8: mesString = "Agosto";
                    break;
                case 9: mesString = "Setembro";
                    break;
                case 10: mesString = "Outubro";
                    break;
                case 11: mesString = "Novembro";
                    break;
                case 12: mesString = "Dezembro";
                    break;
                default: mesString = "Janeiro";
                    break;
            }

            return mesString;
        }

        /// <summary>
        /// Inverse of convertMesString. Any text that is not one of the twelve names, including an
        /// empty string, returns 1.
        /// </summary>
        public int convertMesInt(string i)
        {

            int mesString = 0;
            string tipoMes = i;
            switch (tipoMes)
            {
                case "Janeiro": mesString = 1;
                    break;
                case "Fevereiro": mesString = 2;
                    break;
                case "Março": mesString = 3;
                    break;
                case "Abril": mesString = 4;
                    break;
                case "Maio": mesString = 5;
                    break;
                case "Junho": mesString = 6;
                    break;
                case "Julho": mesString = 7;
                    break;
                case "Agosto": mesString = 8;
                    break;
                case "Setembro": mesString = 9;
                    break;
                case "Outubro": mesString = 10;
                    break;
                case "Novembro": mesString = 11;
                    break;
                case "Dezembro": mesString = 12;
                    break;
                default: mesString = 1;
                    break;
            }

            return mesString;
        }

        /// <summary>
        /// Returns the number of days in the named month, using the year selected in ddlExercicio
        /// for February. A null year converts to 0, so the leap-year check is skipped. Unknown
        /// names return 31.
        /// </summary>
        public int validaQntDiasDespesas(string i)
        {

            int diasDoMes = 0;

            int ano = Convert.ToInt32(this.ddlExercicio.Value);
            if (ano != 0)
            {
                if (DateTime.IsLeapYear(ano)) { anobissexto = true; }
            }
            string tipoMes = i;
            switch (tipoMes)
            {
                case "Janeiro": diasDoMes = 31;
                    break;
                case "Fevereiro":
                    diasDoMes = 28;
                    if (anobissexto == true) { diasDoMes = 29; }
                    break;
                case "Março": diasDoMes = 31;
                    break;
                case "Abril": diasDoMes = 30;
                    break;
                case "Maio": diasDoMes = 31;
                    break;
                case "Junho": diasDoMes = 30;
                    break;
                case "Julho": diasDoMes = 31;
                    break;
                case "Agosto": diasDoMes = 31;
                    break;
                case "Setembro": diasDoMes = 30;
                    break;
                case "Outubro": diasDoMes = 31;
                    break;
                case "Novembro": diasDoMes = 30;
                    break;
                case "Dezembro": diasDoMes = 31;
                    break;
                default: diasDoMes = 31;
                    break;
            }

            return diasDoMes;
        }

        /// <summary>
        /// Same day table as validaQntDiasDespesas, but the leap-year check uses the year selected
        /// in ddlExercicioReceita. Both methods set the same anobissexto field.
        /// </summary>
        public int validaQntDiasReceitas(string i)
        {

            int diasDoMes = 0;

            int ano = Convert.ToInt32(this.ddlExercicioReceita.Value);
            if (ano != 0)
            {
                if (DateTime.IsLeapYear(ano)) { anobissexto = true; }
            }
            string tipoMes = i;
            switch (tipoMes)
            {
                case "Janeiro": diasDoMes = 31;
                    break;
                case "Fevereiro":
                    diasDoMes = 28;
                    if (anobissexto == true) { diasDoMes = 29; }
                    break;
                case "Março": diasDoMes = 31;
                    break;
                case "Abril": diasDoMes = 30;
                    break;
                case "Maio": diasDoMes = 31;
                    break;
                case "Junho": diasDoMes = 30;
                    break;
                case "Julho": diasDoMes = 31;
                    break;
                case "Agosto": diasDoMes = 31;
                    break;
                case "Setembro": diasDoMes = 30;
                    break;
                case "Outubro": diasDoMes = 31;
                    break;
                case "Novembro": diasDoMes = 30;
                    break;
                case "Dezembro": diasDoMes = 31;
                    break;
                default: diasDoMes = 31;
                    break;
            }

            return diasDoMes;
        }

        /// <summary>
        /// Starts the document chain, which runs type, then year, then month, then day. Choosing a
        /// type reloads the years for that type.
        /// </summary>
        protected void ddlTipoDocumento_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            tipoT = Convert.ToInt32(this.ddlTipoDocumento.Value);
            this.ddlTipoDocumento.BackColor = System.Drawing.Color.White;
            carregarExercicioTipo(tipoT);
        }

        /// <summary>
        /// Reloads the months that have documents in the chosen year.
        /// </summary>
        protected void ddlExercicioTipo_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            dataO = Convert.ToString(this.ddlExercicioTipo.Value);
            this.ddlExercicioTipo.BackColor = System.Drawing.Color.White;
            carregarMesTipo(dataO);
        }

        /// <summary>
        /// Turns the month name into a two-digit month, for example Março becomes 3 and then "03",
        /// and uses it to build the day list.
        /// </summary>
        protected void ddlMesTipo_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            mesO = Convert.ToString(this.ddlMesTipo.Value);
            this.ddlMesTipo.BackColor = System.Drawing.Color.White;
            int tipoMes = this.convertMesInt(mesO);
            var verificaDia = this.verificaDia(Convert.ToString(tipoMes));

            carregarDiaTipo(verificaDia);
        }

        protected void ddlDiaTipo_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            diaO = Convert.ToString(this.ddlDiaTipo.Value);
            this.ddlDiaTipo.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Acts only when all four document selections are present. The month is stored as two
        /// digits under "mesDown", for example Março becomes "03", before redirecting to
        /// Download.aspx.
        /// </summary>
        public void btnEnviarO_Onclick(object sender, EventArgs e)
        {
            if (this.validaCamposOutrasInfo() == true)
            {
                Session.Add("tipoDown", this.ddlTipoDocumento.Value);
                Session.Add("ExercicioDown", this.ddlExercicioTipo.Value);
                mesO = Convert.ToString(this.ddlMesTipo.Value);
                var verificaDia = this.verificaDia(Convert.ToString(this.convertMesInt(mesO)));
                Session.Add("mesDown", verificaDia);
                Session.Add("diaDown", this.ddlDiaTipo.Value);
                Response.Redirect("~/Download.aspx");
            }
           
        }
        
        /// <summary>
        /// Left-pads a one-character string with "0", so "7" becomes "07". "12" is returned
        /// unchanged, and so is an empty string, whose length is 0. A null argument throws at the
        /// Length access.
        /// </summary>
        public string verificaDia(string dados)
        {
            int i = dados.Length;
            if (i == 1)
            {
                String x = "0";
                String conc = x + dados;
                return conc;
            }
            else
            {
                return dados;
            }
        }
        
        /// <summary>
        /// When any expense field is null, every null field gets a light red background, the others
        /// turn white, and the method returns false. When all are set, all four turn white and the
        /// method returns true.
        /// </summary>
        private bool validaCamposDespesa()
        {
            if (ddlExercicio.Value == null || ddlMes.Value == null || ddlDia.Value == null || ddlTipoDespesa.Value == null)
            {
                if (ddlExercicio.Value == null) { ddlExercicio.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlExercicio.BackColor = System.Drawing.Color.White; }
                if (ddlMes.Value == null) { ddlMes.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlMes.BackColor = System.Drawing.Color.White; }
                if (ddlDia.Value == null) { ddlDia.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlDia.BackColor = System.Drawing.Color.White; }
                if (ddlTipoDespesa.Value == null) { ddlTipoDespesa.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlTipoDespesa.BackColor = System.Drawing.Color.White; }
                return false;
            }
            else
            {
                ddlExercicio.BackColor = System.Drawing.Color.White;
                ddlMes.BackColor = System.Drawing.Color.White;
                ddlDia.BackColor = System.Drawing.Color.White;
                ddlTipoDespesa.BackColor = System.Drawing.Color.White;
                return true;
            }
        }
       
        /// <summary>
        /// Same rule as validaCamposDespesa, applied to the three revenue fields.
        /// </summary>
        private bool validaCamposReceita()
        {
            if (ddlExercicioReceita.Value == null || ddlMesReceita.Value == null || ddlDiaReceita.Value == null)
            {
                if (ddlExercicioReceita.Value == null) { ddlExercicioReceita.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlExercicioReceita.BackColor = System.Drawing.Color.White; }
                if (ddlMesReceita.Value == null) { ddlMesReceita.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlMesReceita.BackColor = System.Drawing.Color.White; }
                if (ddlDiaReceita.Value == null) { ddlDiaReceita.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlDiaReceita.BackColor = System.Drawing.Color.White; }
                return false;
            }
            else
            {
                ddlExercicioReceita.BackColor = System.Drawing.Color.White;
                ddlMesReceita.BackColor = System.Drawing.Color.White;
                ddlDiaReceita.BackColor = System.Drawing.Color.White;
                return true;
            }
        }
        
        /// <summary>
        /// When any document field is null, each missing field is tinted light red, the others turn
        /// white, and the method returns false.
        /// </summary>
        private bool validaCamposOutrasInfo()
        {
            if (ddlTipoDocumento.Value == null || ddlExercicioTipo.Value == null || ddlMesTipo.Value == null || ddlDiaTipo.Value == null)
            {
                if (ddlTipoDocumento.Value == null) { ddlTipoDocumento.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlTipoDocumento.BackColor = System.Drawing.Color.White; }
                if (ddlExercicioTipo.Value == null) { ddlExercicioTipo.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlExercicioTipo.BackColor = System.Drawing.Color.White; }
                if (ddlMesTipo.Value == null) { ddlMesTipo.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlMesTipo.BackColor = System.Drawing.Color.White; }
                if (ddlDiaTipo.Value == null) { ddlDiaTipo.BackColor = System.Drawing.Color.FromArgb(255, 225, 226); } else { ddlDiaTipo.BackColor = System.Drawing.Color.White; }
                return false;
            }
            else
            {
                ddlTipoDocumento.BackColor = System.Drawing.Color.White;
                ddlExercicioReceita.BackColor = System.Drawing.Color.White;
                ddlMesReceita.BackColor = System.Drawing.Color.White;
                ddlDiaReceita.BackColor = System.Drawing.Color.White;
                return true;
            }
        }

        /// <summary>
        /// Fills a DataSet from transdocumentotipo and binds it to the document type list only when
        /// at least one row came back. With no rows, the list keeps its previous contents.
        /// </summary>
        private void CarregarDocumento()
        {
            SqlConnection myConnection = null;
            SqlDataAdapter myCommand = null;
            DataSet ds = new DataSet();
            try
            {
                myConnection = new SqlConnection(Default.ConnectionStringTrans);
                myCommand = new SqlDataAdapter("select * from transdocumentotipo", myConnection);
                myCommand.SelectCommand.CommandType = CommandType.Text;
                myConnection.Open();
                int num = myCommand.Fill(ds);
                if (num != 0)
                {
                    this.ddlTipoDocumento.DataSource = ds;
                    this.ddlTipoDocumento.DataBind();
                }

            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            finally
            {
                myConnection.Close();
            }

        }

        /// <summary>
        /// Collects the distinct years of the chosen type's document dates. Because the query
        /// orders by date descending, the years come out newest first; for example, dates in 2016,
        /// 2016 and 2015 give 2016, 2015.
        /// </summary>
        private void carregarExercicioTipo(int tipoT)
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                conn = new SqlConnection(Default.ConnectionStringTrans);
                conn.Open();
                string text;
                text = "select * from TRANSDocumento where id_DocumentoTipo=@idTipo ORDER BY dt_Documento DESC";
                myCommand = new SqlCommand(text);
                myCommand.Connection = conn;
                myCommand.Parameters.Add(new SqlParameter("@idTipo", SqlDbType.Int, 11, "id_DocumentoTipo")).Value = tipoT;
                Session.Add("exeT", this.ddlExercicioTipo.Value);
                List<int> exericicios = new List<int>();
                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    this.dataT = (Convert.ToDateTime(myReader["dt_Documento"]));
                    // List.Contains is a linear search, which keeps the first occurrence of each
                    // year in row order.
                    if (!exericicios.Contains(this.dataT.Year))
                    {
                        exericicios.Add(this.dataT.Year);
                    }
                }

                this.ddlExercicioTipo.DataSource = exericicios;
                this.ddlExercicioTipo.DataBind();

            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }

        }

        /// <summary>
        /// Matches documents of the selected type whose dt_documento text contains the chosen year,
        /// for example "%2016%". It collects distinct month names in the order the rows arrive,
        /// since this query has no ORDER BY.
        /// </summary>
        protected void carregarMesTipo(string dataO)
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                conn = new SqlConnection(Default.ConnectionStringTrans);
                conn.Open();
                string text;
                text = "select * from TRANSDocumento where dt_documento like @data and id_DocumentoTipo=@idTipo";
                myCommand = new SqlCommand(text);
                myCommand.Connection = conn;
                // The year text is passed as a parameter, not concatenated into the SQL. The
                // wildcards are added around it for the LIKE match.
                myCommand.Parameters.Add(new SqlParameter("@data", SqlDbType.NVarChar, 250)).Value = "%" + dataO + "%";
                myCommand.Parameters.Add(new SqlParameter("@idTipo", SqlDbType.Int, 11, "id_DocumentoTipo")).Value = this.ddlTipoDocumento.Value;
                List<string> meses = new List<string>();
                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    this.dataT = (Convert.ToDateTime(myReader["dt_Documento"]));
                    string s = this.convertMesString(this.dataT.Month);
                    if (!meses.Contains(s))
                    {
                        meses.Add(s);
                    }
                }

                this.ddlMesTipo.DataSource = meses;
                this.ddlMesTipo.DataBind();

            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }
        }

        /// <summary>
        /// Narrows the match to year and month with a pattern such as "%2016-03%", built from the
        /// selected year, a hyphen and the two-digit month. It then lists the distinct days found.
        /// </summary>
        protected void carregarDiaTipo(string dataO)
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            try
            {
                conn = new SqlConnection(Default.ConnectionStringTrans);
                conn.Open();
                string text;
                text = "select * from TRANSDocumento where dt_documento like @data and id_DocumentoTipo=@idTipo";
                myCommand = new SqlCommand(text);
                myCommand.Connection = conn;
                // The month must already be two digits, as produced by verificaDia, or a pattern
                // like "%2016-3%" would not match dates written with zero-padded months.
                myCommand.Parameters.Add(new SqlParameter("@data", SqlDbType.NVarChar, 250)).Value = "%" + Convert.ToString(this.ddlExercicioTipo.Value) + '-' + dataO + "%";
                myCommand.Parameters.Add(new SqlParameter("@idTipo", SqlDbType.Int, 11, "id_DocumentoTipo")).Value = this.ddlTipoDocumento.Value;
                List<int> dias = new List<int>();
                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    this.dataT = (Convert.ToDateTime(myReader["dt_Documento"]));
                    if (!dias.Contains(this.dataT.Day))
                    {
                        dias.Add(this.dataT.Day);
                    }
                }

                this.ddlDiaTipo.DataSource = dias;
                this.ddlDiaTipo.DataBind();

            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            finally
            {
                myReader.Close();
                conn.Close();
            }
        }
    }
}
