/*
 * Lists every row of the TransBanco table in a grid and hands a chosen row to BancoCad.aspx
 * through session state. Page_Load redirects to ~/Admin/Default.aspx when Session["login"] is
 * missing, and otherwise rebinds the grid on each request. The Editar row command copies the row's
 * key and three cell texts into session keys and sets EditarBanco to 1, while the new button
 * removes those keys so BancoCad starts empty. Load failures reach the browser as a jQuery toast
 * rather than as an exception.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxGridView;
using System.Web.Configuration;
namespace PortalTransparencia.Admin
{
    public partial class Banco : System.Web.UI.Page
    {
      
        public static string ConnectionString
        {
            get
            {
                return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString;
            }
        }

        
        public string idUsuario = string.Empty;

       

        protected void Page_Load(object sender, EventArgs e)
        {
            
            object vSessao = Session["login"];
            if (vSessao == null)
            {
                // Redirect(string) ends the response, so the grid is never loaded for a request
                // without a login.
                Response.Redirect("~/Admin/Default.aspx");
            }
            CarregarGrid();
        }

        private void CarregarGrid()
        {
            
            SqlConnection con = new SqlConnection(ConnectionString);
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("select * from TransBanco", con);
                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
                gridView.DataSource = ds;
                gridView.DataBind();
                con.Close();
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                // On failure the grid is left unbound and only an error toast is queued for the
                // client.
                runjQueryCodeErro(str);
            }
            finally
            {
                // This also runs after the Close inside the try; closing an already closed
                // SqlConnection does nothing.
                con.Close();
            }
        }
        protected void gridView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Editar")
            {
                // The command argument is the row's index on the current grid page, used for both
                // DataKeys and Rows.
                int index = System.Convert.ToInt32(e.CommandArgument);
                int idEditar = Convert.ToInt32(gridView.DataKeys[index].Value);
                // Cells are read by position, so changing the grid's column order changes which
                // values land in nrAI, nrAF and nmCliente.
                string nrAI = gridView.Rows[index].Cells[3].Text;
                string nrAF = gridView.Rows[index].Cells[4].Text;
                string nmC = gridView.Rows[index].Cells[5].Text;
                // The same key is stored as both idBanco and idUser.
                Session.Add("idBanco", idEditar);
                Session.Add("idUser", idEditar);
                Session.Add("nrAI",nrAI.ToString());
                Session.Add("nrAF",nrAF.ToString());
                Session.Add("nmCliente",nmC.ToString());
                Session.Add("EditarBanco", 1);
                Response.Redirect("BancoCad.aspx");
            }

        }

        protected void btnNovo_OnClick(object sender, EventArgs e)
        {
            Session.Remove("EditarBanco");
            Session.Remove("idBanco");
            Session.Remove("idUser");
            Session.Remove("nrAI");
            Session.Remove("nrAF");
            Session.Remove("nmCliente");
            Response.Redirect("BancoCad.aspx");
        }

        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("Principal.aspx");
        }

        protected void gridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index only shows after the data is bound again.
            gridView.PageIndex = e.NewPageIndex;
            CarregarGrid();
        }

        private string getjQueryCode(string jsCodetoRun)
        {
            StringBuilder jrunnableCodeBuilder = new StringBuilder();
            jrunnableCodeBuilder.AppendLine("$().toastmessage('showSuccessToast', 'Excluído Com sucesso...');");
            return (jrunnableCodeBuilder.ToString());
        }
        private void runjQueryCode(string jsCodetoRun)
        {
            ScriptManager scriptManager = ScriptManager.GetCurrent(this);

            // During an UpdatePanel async postback the script must go through ScriptManager to
            // reach the client; the random Guid key stops repeated registrations from being merged
            // into one.
            if ((scriptManager != null) && scriptManager.IsInAsyncPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, typeof(Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(typeof(Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }
        }
        private string getjQueryCodeErro(string jsCodetoRun)
        {
            StringBuilder jrunnableCodeBuilder = new StringBuilder();
            jrunnableCodeBuilder.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");
            return (jrunnableCodeBuilder.ToString());
        }
        private void runjQueryCodeErro(string jsCodetoRun)
        {
            ScriptManager scriptManager = ScriptManager.GetCurrent(this);

            if ((scriptManager != null) && scriptManager.IsInAsyncPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, typeof(Page), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(typeof(Page), Guid.NewGuid().ToString(), getjQueryCodeErro(jsCodetoRun), true);
            }
        }
       

    }
}
