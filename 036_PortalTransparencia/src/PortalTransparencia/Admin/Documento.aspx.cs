/*
 * Lists every row of transdocumento, joined with its type description, in a paged grid and lets an
 * admin open a row for editing or delete it. Page_Load sends requests without a "login" session
 * value to the login page, then rebinds the grid on every request. Editing copies the selected
 * row's key and cell texts into session values and sets the "EditarDoc" flag before redirecting to
 * DocumentoCad.aspx. The New button removes that flag. Deleting runs a parameterised delete and
 * then rebinds the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Data;
using System.Text;




namespace PortalTransparencia.Admin
{
    public partial class Documento : System.Web.UI.Page
    {


        public string idUsuario = string.Empty;

        public static string ConnectionString
        {
            // Read on each access; if no "sqlTrans" entry exists, the indexer returns null and
            // taking .ConnectionString throws NullReferenceException.
            get { return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            object login = (Session["login"]);

            if (login == null)
            {
                // The one-argument Redirect ends the response, so an anonymous request never
                // reaches the grid load below.
                Response.Redirect("~/Admin/Default.aspx");

            }

            // This also runs on postbacks, before control events, so RowCommand and
            // PageIndexChanging work against freshly bound Rows and DataKeys.
            CarregarGrid();



        }



        private void CarregarGrid()
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {

                sqlConnection.Open();
                // The left join keeps documents whose id_DocumentoTipo has no match in
                // transdocumentotipo; for those rows ds_DocumentoTipo comes back null.
                SqlCommand sql = new SqlCommand("select TD.id_Documento,TD.id_DocumentoTipo,TD.nm_Documento,TD.im_Documento,"

                + " TD.dt_Documento,TDT.ds_DocumentoTipo from transdocumento as TD left join transdocumentotipo as TDT"


                + " on (TDT.id_DocumentoTipo=TD.id_DocumentoTipo)", sqlConnection);

                DataSet DS = new DataSet();

                SqlDataAdapter DA = new SqlDataAdapter(sql);
                // Fill finds the connection already open and leaves it open; the rows go into the
                // first table of DS, which the grid binds to.
                DA.Fill(DS);
                gridView.DataSource = DS;
                gridView.DataBind();
                sqlConnection.Close();

            }
            catch (Exception ex)
            {

                // On a failure the message stays in this local only, so the page renders without a
                // rebound grid and shows no error.
                string erroT = (ex.Message);
            }
            finally
            {
                // Close runs on every path; calling it again after the Close in the try block has
                // no further effect.
                sqlConnection.Close();
            }



        }



        protected void gridView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Editar")
            {
                // CommandArgument is treated as the row index within the currently shown page, so
                // the third visible row gives idx 2 whatever the page number.
                int idx = Convert.ToInt32(e.CommandArgument);
                Int32 id = Convert.ToInt32(gridView.DataKeys[idx].Value);
                // Cells are read by position, so the grid's column order decides which value lands
                // in each session key; Text is the rendered, HTML-encoded cell text, e.g. "&nbsp;"
                // for an empty cell.
                string cd = gridView.Rows[idx].Cells[2].Text;
                string idTipo = gridView.Rows[idx].Cells[3].Text;
                string desTipo = gridView.Rows[idx].Cells[4].Text;
                string img= gridView.Rows[idx].Cells[5].Text;
                string dt = gridView.Rows[idx].Cells[6].Text;
                string dtHora = gridView.Rows[idx].Cells[7].Text;



                Session.Add("idDoc", id);
                Session.Add("idUser", id);
                Session.Add("idDocTipo", idTipo);
                Session.Add("DesTipo", desTipo);
                Session.Add("Desd", img);
                Session.Add("DesA", dt);
                Session.Add("DocData", dtHora);


                // A value of 1 under "EditarDoc" marks edit mode for DocumentoCad.aspx;
                // btnNovo_OnClick removes this key.
                Session.Add("EditarDoc", 1);
                Response.Redirect("DocumentoCad.aspx");
            }
            else if (e.CommandName == "Excluir")
            {

                int idx = Convert.ToInt32(e.CommandArgument);
                Int32 id = Convert.ToInt32(gridView.DataKeys[idx].Value);
                // Excluir rebinds the grid itself, so the deleted row is already gone in this same
                // response.
                Excluir(id);


            }




        }

        /// <summary>
        /// Deletes one document by key through a parameter; a key that matches no row deletes
        /// nothing and raises no error. If the delete fails, an error toast is registered and the
        /// exception is rethrown, but the finally block first closes the connection and rebinds the
        /// grid.
        /// </summary>
        private void Excluir(Int32 f_Id)
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
              
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(
                            "delete from transdocumento where id_Documento=@idDoc",
                            sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.Parameters.AddWithValue("@idDoc", f_Id);
                sqlCommand.ExecuteNonQuery();

               


            }
            catch (Exception ex)
            {
                runjQueryCodeErro("alert('After a standard postback.')");
                throw ex;


            }
            finally
            {
                sqlConnection.Close();
                CarregarGrid();
            }


        }


        protected void btnNovo_OnClick(object sender, EventArgs e)
        {
            // Only the flag is removed; the values stored by an earlier edit stay in session.
            Session.Remove("EditarDoc");
            Response.Redirect("DocumentoCad.aspx");

        }


        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("Principal.aspx");

        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // With a DataSource set in code, the grid does not repage by itself, so it needs the
            // new index and a rebind or the old page is shown again.
            gridView.PageIndex = e.NewPageIndex;
            CarregarGrid();

        }


        /// <summary>
        /// Returns the same success toast line for the toastmessage plugin on every call, whatever
        /// jsCodetoRun holds.
        /// </summary>
        private string getjQueryCode(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showSuccessToast', 'Excluído Com sucesso...');");

            return sb1.ToString();
        }

        /// <summary>
        /// Inside an async postback, only blocks registered through ScriptManager reach the
        /// browser; otherwise ClientScript adds the block to the full page. A fresh Guid key keeps
        /// repeated registrations from being treated as duplicates, and true wraps the code in
        /// script tags.
        /// </summary>
        private void runjQueryCode(string jsCodetoRun)
        {

            ScriptManager scriptManager = ScriptManager.GetCurrent(this);
            // User is performing an asynchronous post back.
            if (scriptManager != null && scriptManager.IsInAsyncPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }

            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }
        }

        /// <summary>
        /// Error counterpart of getjQueryCode: a fixed error toast line, whatever the argument.
        /// </summary>
        private string getjQueryCodeErro(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");

            return sb1.ToString();
        }

        /// <summary>
        /// Same registration choice as runjQueryCode, but with the error toast.
        /// </summary>
        private void runjQueryCodeErro(string jsCodetoRun)
        {

            ScriptManager scriptManager = ScriptManager.GetCurrent(this);
            // User is performing an asynchronous post back.
            if (scriptManager != null && scriptManager.IsInAsyncPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
            }

            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
            }
        }


    }
}
