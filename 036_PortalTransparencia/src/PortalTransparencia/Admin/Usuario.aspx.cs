/*
 * Lists admin users from the TransUsuario table in a paged grid and handles the grid's row
 * commands. Editing stores the chosen user's id and name in session and redirects to
 * UsuarioCad.aspx, while deletion runs a parameterized delete and rebinds the grid. Every request
 * first checks the "login" session value and sends visitors without it to ~/Admin/Default.aspx
 * before any binding happens. The new-user button clears the editing session keys so none carry
 * over to the registration page. The remaining helpers register a success or error toast script,
 * through the ScriptManager during partial postbacks and through ClientScript otherwise.
 */
namespace PortalTransparencia.Admin {
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Text;

    public partial class Usuario : System.Web.UI.Page {

        public String idUsuario = string.Empty;

        #region Propriedades
        public static string ConnectionString
        {
            // Read on each access from the sqlTrans entry in web configuration; if that entry is
            // missing, the indexer returns null and this getter throws.
            get { return System.Web.Configuration.WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
             object objeto = Session["login"];

             // Casting a null object to string gives null, so this line does not fail before the
             // login check below.
             tst.Text = (string) objeto;

             if (objeto == null)
             {
                 // Redirect ends the response, so an anonymous request never reaches the grid
                 // load.
                 Response.Redirect("~/Admin/Default.aspx");
             }
            // Runs on every request, postbacks included, so the grid always shows the current
            // table contents.
            CarregarGrid();
        }

        private void CarregarGrid()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString);
            try
            {
                conn.Open();
                // The account named 'cont' is filtered out, so it cannot be edited or deleted from
                // this grid.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select * from TransUsuario where nm_Usuario <> 'cont'", conn);
                System.Data.DataSet dt = new System.Data.DataSet();
                System.Data.SqlClient.SqlDataAdapter sqlDA = new System.Data.SqlClient.SqlDataAdapter(cmd);
                sqlDA.Fill(dt);
                gridView.DataSource = dt;
                gridView.DataBind();
                conn.Close();
            }
            catch (Exception ex)
            {
                // On failure, only the message is kept in a local variable and nothing is rebound,
                // so the grid keeps whatever it showed before.
                string aa = ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

        protected void gridView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            //Edição do Cadastro
            if (e.CommandName == "Editar")
            {
                // The argument is the row index within the current page (the second row on any
                // page gives 1), and both DataKeys and Rows are indexed the same way.
                int rowSelecionado = Convert.ToInt32(e.CommandArgument);
                int f_Id = Convert.ToInt32(gridView.DataKeys[rowSelecionado].Value);
                // Index 3 depends on the column order declared in the page markup.
                string nome = gridView.Rows[rowSelecionado].Cells[3].Text;
                
                //Session.Add cria a chave e armazena o valor, ou seja, criei as chaves f_Id e o Nome: "f_Id e nome"
                Session.Add("idUser", f_Id);
                Session.Add("nmUser", nome);
                // These three keys carry the edit mode and the selected user to UsuarioCad.aspx,
                // and btnNovo_OnClick removes them again.
                Session.Add("Editar", 1);

                Response.Redirect("UsuarioCad.aspx");
            }
            //Excluir o Registro
            else if (e.CommandName == "Excluir")
            {
                int rowSelecionado = Convert.ToInt32(e.CommandArgument);
                int f_Id = Convert.ToInt32(gridView.DataKeys[rowSelecionado].Value);

                Excluir(f_Id);
            }

        }

        private void Excluir(int f_Id)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString);
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("delete from transusuario where id_Usuario=@idUsuario", conn);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@idUsuario", f_Id);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The exception is rethrown to the caller, but the finally block still closes the
                // connection and reloads the grid.
                throw ex;
            }
            finally
            {
                conn.Close();
                // Because the reload sits in finally, the grid is rebound whether the delete
                // succeeded or failed.
                CarregarGrid();
            }

        }

        protected void btnNovo_OnClick(object sender, EventArgs e)
        {
            Session.Remove("Editar");
            Session.Remove("idUser");
            Session.Remove("nmUser");
            Response.Redirect("UsuarioCad.aspx");
        }

        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("Principal.aspx");
        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gridView.PageIndex = e.NewPageIndex;
            // PageIndex must be set before rebinding, or the old page would be rendered again.
            CarregarGrid();
        }
        
         private string getjQueryCode(string jsCodetoRun)
         {
            StringBuilder sbJQuery = new StringBuilder();
            // Produces a fixed success toast call for the jQuery toastmessage plugin.
            sbJQuery.AppendLine("$().toastmessage('showSuccessToast', 'Excluído Com sucesso...');");
            return sbJQuery.ToString();
            
         }

         private void runjQueryCode(string jsCodetoRun)
         {
             //Using Microsoft Ajax Library
             ScriptManager sm = ScriptManager.GetCurrent(this);
             if (null != sm && sm.IsInAsyncPostBack)
             {
                 // A partial postback only delivers scripts registered through the ScriptManager,
                 // and a new Guid key keeps each block from being treated as an already-registered
                 // duplicate.
                 ScriptManager.RegisterClientScriptBlock(this, typeof(System.Web.UI.Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
             }
             else
             {
                 ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
             }
         }

         private string getjQueryCodeErro(string jsCodetoRun)
         {
             StringBuilder sbJQuery = new StringBuilder();
             // Produces a fixed error toast call, the counterpart of getjQueryCode.
             sbJQuery.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");
             return sbJQuery.ToString();

         }

         private void runjQueryCodeErro(string jsCodetoRun)
         {
             //Using Microsoft Ajax Library
             ScriptManager sm = ScriptManager.GetCurrent(this);
             if (null != sm && sm.IsInAsyncPostBack)
             {
                 // Uses the same partial-postback branching as runjQueryCode, but emits the error
                 // toast.
                 ScriptManager.RegisterClientScriptBlock(this, typeof(System.Web.UI.Page), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
             }
             else
             {
                 ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
             }
         }
         
    }
}
