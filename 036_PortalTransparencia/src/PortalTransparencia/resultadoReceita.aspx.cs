/*
 * Shows a revenue balance for one day picked earlier in the session. Each load reads the year from
 * session, or the current year if none is set, and uses it to choose the connection string named
 * "sql" plus that year. verificaEntidadePrincipal then stores the main entity code in Entidade.
 * ListarResultados passes that code, with the session's day, month and year, to a stored procedure
 * and binds the rows to the grid, so the entity lookup must run first.
 */
using System;
using System.Linq;
using System.Web;
using DevExpress.Web.ASPxEditors;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace PortalTransparencia
{
    public partial class resultadoReceita : System.Web.UI.Page
    {

        /// <summary>
        /// Stays 0 if no row is flagged as the main entity.
        /// </summary>
        protected int Entidade;
        protected string year = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToString turns a missing session value into an empty string, which the check
            // below catches.
            year = Convert.ToString(Session["exercicio"]);
            if (year == string.Empty)
            {
                year = Convert.ToString(DateTime.Now.Year);
            }

            verificaEntidadePrincipal();
            ListarResultados();
        }

        private void verificaEntidadePrincipal()
        {
            SqlConnection sqlcon = null;
            SqlCommand sqlcom = null;
            SqlDataReader sqlread = null;

            sqlcon = new
            SqlConnection
            (WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);
            sqlcon.Open();

            string sqlstr = "select * from CONTEntidades where fl_EntidadePrincipal=1";
            sqlcom = new SqlCommand(sqlstr);
            sqlcom.Connection = sqlcon;
            sqlread = sqlcom.ExecuteReader();
            // If several rows are flagged as main, the last one read wins.
            while (sqlread.Read())
            {
                // Later rows overwrite earlier ones, so only one code is kept.
                Entidade = Convert.ToInt32(sqlread["cd_Entidade"]);
            }
            sqlread.Close();
            sqlcon.Close();
        }

        private void ListarResultados()
        {
            object dia1 = Session["dia"];
            object mes1 = Session["mes"];
            object exerc = Session["exercicio"];

            // Joins the day, month and year as day/month/year, e.g. 5, 3 and the year give "5/3/"
            // plus the year. Convert.ToDateTime reads this using the current culture.
            String data = dia1 + "/" + mes1 + "/" + exerc;

            DataSet ds = new DataSet();
            SqlConnection cs = null;
            try
            {
                cs = new
                SqlConnection
                (WebConfigurationManager.ConnectionStrings["sql" + year].ConnectionString);

                SqlDataAdapter da = new
                SqlDataAdapter
                ("spBalanceteReceita", cs);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Parameters.Add(
                new SqlParameter("@Exercicio", SqlDbType.Int, 0, "exercicio")).Value = Session["exercicio"];
                // The start and end dates are the same value, so the query covers a single day.
                da.SelectCommand.Parameters.Add(
                new SqlParameter("@DataInicial", SqlDbType.SmallDateTime, 0, "DataInicial")).Value =
                Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(
                new SqlParameter("@DataFinal", SqlDbType.SmallDateTime, 0, "DataFinal")).Value =
                Convert.ToDateTime(data);
                da.SelectCommand.Parameters.Add(
                new SqlParameter("@Entidade", SqlDbType.Int, 0, "entidade")).Value =
                  Entidade;

                cs.Open();
                int resultado = da.Fill(ds);
                // Fill returns the number of rows added; with zero rows a message is shown instead
                // of binding the grid.
                if (resultado != 0)
                {
                    gvPrincipal.DataSource = ds;
                    gvPrincipal.DataBind();
                }
                else
                {
                    gvPrincipal.Visible = true;
                    this.lblMsg.Visible = true;
                    this.lblMsg.Text = "Não há registros para data pesquisada!";
                }
            }
            catch (Exception err)
            {
                string erro = err.Message;
                this.lblMsg.Visible = true;
                // Only a general message reaches the page; the exception text is not displayed.
                this.lblMsg.Text = "Erro ao carregar os dados.";
            }
            finally
            {
                if (cs != null)
                {
                    cs.Close();
                }
            }
        }

        protected void btnVoltar_Onclick(object sender, EventArgs e)
        {
            // Clears every session value, including the chosen year, day and month, so
            // Default.aspx starts from an empty session.
            Session.RemoveAll();
            Response.Redirect("~/Default.aspx");
        }

        protected void grid_CustomUnboundColumnData(object sender, ASPxGridViewColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "Total")
            {
                // The unbound Total column is the month value minus the cancelled value, e.g. 1000
                // − 150 = 850.
                decimal VlNoMes = (Decimal)e.GetListSourceFieldValue("VL_NO_MES");
                decimal VlCancelada = (Decimal)e.GetListSourceFieldValue("VL_CANCELADA");
                e.Value = (VlNoMes - VlCancelada);
            }
        }
    }
}
