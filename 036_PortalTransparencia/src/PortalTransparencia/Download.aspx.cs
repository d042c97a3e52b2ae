namespace PortalTransparencia
{
    using System;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxGridView;
    using System.Data.SqlClient;
    using System.Data;
    using System.Configuration;
    using System.Web.UI.WebControls;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the documents of the type and date held in session; the values stay in session
    /// until the user goes back, so later postbacks read the same values.
    /// </summary>
    public class Download : System.Web.UI.Page
    {
        protected DevExpress.Web.ASPxGridView.ASPxGridView gvPrincipal;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.Button btnEnviar;

        protected void Page_Load(object sender, EventArgs e)
        {           

            // Runs on every request, postbacks included, so the grid is rebuilt from session each
            // time.
            CarregarGrid();
        }

        protected void CarregarGrid()
      {

            var tipoDown = Session["tipoDown"];
            var ExercicioDown = Session["ExercicioDown"];
            var mesDown = Session["mesDown"];
            var diaDown = Session["diaDown"];
            // Builds the date as year-month-day from the three session values, e.g. 2015, 3, 7
            // gives "2015-3-7"; missing values give "--".
            var dtbr = ExercicioDown + "-" + mesDown + "-" + diaDown;

            DataSet resultdv = new DataSet();
            SqlConnection con = null;

            try
            {
                // Abre conexão com o servidor           
                con = new SqlConnection(ConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString);
                SqlDataAdapter dados = new SqlDataAdapter("select * from TRANSDocumento where id_DocumentoTipo=@idDocumentoTipo and dt_Documento=@dt", con);

                dados.SelectCommand.CommandType = CommandType.Text;
                // Both values are sent as parameters, never spliced into the SQL text, so session
                // content cannot change the query.
                dados.SelectCommand.Parameters.Add(new SqlParameter("@idDocumentoTipo", SqlDbType.Int, 11, "id_DocumentoTipo")).Value = tipoDown;
                dados.SelectCommand.Parameters.Add(new SqlParameter("@dt", SqlDbType.DateTime, 11, "dt_Documento")).Value = dtbr;
                con.Open();
                int a = (int)dados.Fill(resultdv);


                // Fill returns the number of rows added; zero hides the grid and shows the empty
                // message instead.
                if (a != 0)
                {
                    gvPrincipal.DataSource = resultdv;
                    gvPrincipal.DataBind();
                }
                else
                {
                    gvPrincipal.Visible = false;
                    lblMsg.Visible = true;
                    lblMsg.Text = "Não há registros para data pesquisada!";
                }
            }

            catch (Exception e)
            {
                string test = e.Message;
                System.Diagnostics.Trace.TraceError(e.ToString());
                gvPrincipal.Visible = false;
                lblMsg.Visible = true;
                lblMsg.Text = "Erro ao carregar os documentos.";
            }

            finally
            {
                // Runs even when the query fails, so the connection is closed whether or not
                // documents were found.
                con.Close();
           
                // As variáveis de sessão são limpas na volta da janela, em btnVoltar_Onclick
            }
        }

        protected void btnVoltar_Onclick(object sender, EventArgs e)
        {
            //Limpa as variaves globais na volta da janela
            Session.RemoveAll();

            Response.Redirect("~/Default.aspx");

        }
    }
}
