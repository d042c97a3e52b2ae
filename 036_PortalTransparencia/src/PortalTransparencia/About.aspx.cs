/*
 * Runs the stored procedure spDespesasPagas with hard-coded filter values (entity 3, year 2013, a
 * date range and type 0) on each page load and binds the resulting DataSet to the gvPrincipal
 * grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace PortalTransparencia
{
    public partial class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Bind();
        }

        private void Bind()
        {
            DataSet ds = new DataSet();
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(ConfigurationManager.ConnectionStrings["sql2013"].ConnectionString);
                SqlDataAdapter adapter = new SqlDataAdapter("spDespesasPagas", conn);
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@Entidade", SqlDbType.Int, 0, "entidade")).Value = 3;
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@Exercicio", SqlDbType.Int, 0, "exercicio")).Value = 2013;
                // Convert.ToDateTime parses with the current thread culture, so these strings read
                // as day/month/year only under a culture that uses that order.
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@DataInicial", SqlDbType.SmallDateTime, 0, "DataInicial")).Value = Convert.ToDateTime("01/01/2013");
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@DataFinal", SqlDbType.SmallDateTime, 0, "DataFinal")).Value = Convert.ToDateTime("15/01/2013");
                adapter.SelectCommand.Parameters.Add(new SqlParameter("@EmpenhoTipo", SqlDbType.Int, 0, "empenhoTipo")).Value = 0;

                // Because the connection is opened here, Fill leaves it open afterwards and the
                // finally block is what closes it.
                conn.Open();
                adapter.Fill(ds);
                gvPrincipal.DataSource = ds;
                gvPrincipal.DataBind();
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                // Rethrows with the original stack trace, so the page still fails after the catch.
                throw;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
