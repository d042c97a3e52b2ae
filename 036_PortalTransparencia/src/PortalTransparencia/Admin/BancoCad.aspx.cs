/*
 * Edit form for one TransBanco record. Access is guarded by Session["login"] as on the list page.
 * On the first GET with Session["EditarBanco"] equal to 1, the text boxes are filled from the
 * session keys that Banco.aspx set. Saving updates the row whose key is in Session["idUser"], only
 * in edit mode, and then clears the edit keys. So each edit needs a fresh trip through the list
 * page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxGridView;
using System.Web.Configuration;

namespace PortalTransparencia.Admin
{
    public partial class BancoCad : System.Web.UI.Page
    {
        /// <summary>
        /// Uses the same "sqlTrans" configuration entry as the list page.
        /// </summary>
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
                // The redirect aborts the request, so the rest of Page_Load runs only for a
                // logged-in session.
                Response.Redirect("~/Admin/Default.aspx");
            }
            // Prefilling only on the first GET keeps a postback from overwriting what the user
            // typed with the old session values.
            if (!IsPostBack)
            {
                // Convert.ToInt32 returns 0 for a null session value, so a missing flag simply
                // means "not editing".
                int editar = Convert.ToInt32(Session["EditarBanco"]);
                if (editar == 1)
                {
                    preecheDados();
                }
            }

        }
        /// <summary>
        /// Copies the session values straight into the editors; a missing key puts null into the
        /// editor.
        /// </summary>
        private void preecheDados()
        {
            txtCodigo.Value = Session["idBanco"];
            txtAI.Value = Session["nrAI"];
            txtAF.Value = Session["nrAF"];
            txtNomeCliente.Value = Session["nmCliente"];
        }
        /// <summary>
        /// Clears the edit keys but leaves idUser in session.
        /// </summary>
        private void LimparSessao()
        {
            Session.Remove("idBanco");
            Session.Remove("nrAI");
            Session.Remove("nrAF");
            Session.Remove("EditarBanco");
            Session.Remove("nmCliente");
        }
        /// <summary>
        /// Updates the start year, end year and client name of row f_Id from the current text box
        /// contents. AddWithValue sends the text as strings, so SQL Server converts them to the
        /// column types, and non-numeric year text makes the update throw.
        /// </summary>
        public void Editar(int f_Id)
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("update transbanco set nr_AnoInicial=@anoI, nr_AnoFinal=@anoF, nm_Cliente=@nmC where id_Banco=@id", con);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@anoI", txtAI.Text);
                cmd.Parameters.AddWithValue("@anoF", txtAF.Text);
                cmd.Parameters.AddWithValue("@nmC", txtNomeCliente.Text);
                cmd.Parameters.AddWithValue("@id", f_Id);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The exception goes back up to btnSalvar_OnClick. The finally block still runs
                // first.
                throw ex;
            }
            finally
            {
                con.Close();
                // The session is cleared even when the update fails. After that, EditarBanco is
                // gone, and another click on save does nothing until the row is picked again from
                // the list.
                LimparSessao();
            }
        }

        protected void btnSalvar_OnClick(object sender, EventArgs e)
        {
            // Only edit mode saves; with the flag missing or not 1, the click has no effect.
            int ed = Convert.ToInt32(Session["EditarBanco"]);
            if (ed == 1)
            {
                object vSessao = Session["idUser"];
                // The unboxing cast needs Session["idUser"] to hold an int, which Banco.aspx
                // stores. A missing value throws here.
                Editar((int)vSessao);
                // The label only becomes visible when Editar returned without throwing.
                lbl.Visible = true;
            }
        }

        /// <summary>
        /// Ignores its argument and always returns the same success-toast script.
        /// </summary>
        private string getjQueryCode(string jsCodetoRun)
        {
            StringBuilder jrunnableCodeBuilder = new StringBuilder();
            jrunnableCodeBuilder.AppendLine("$().toastmessage('showSuccessToast', 'Salvo Com sucesso...');");
            return (jrunnableCodeBuilder.ToString());
        }
        /// <summary>
        /// Registers through ScriptManager during a partial postback and through ClientScript
        /// otherwise, with a new Guid key on every call.
        /// </summary>
        private void runjQueryCode(string jsCodetoRun)
        {
            ScriptManager scriptManager = ScriptManager.GetCurrent(this);

            if ((scriptManager != null) && scriptManager.IsInAsyncPostBack)
            {
                ScriptManager.RegisterClientScriptBlock(this, typeof(Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(typeof(Page), Guid.NewGuid().ToString(), getjQueryCode(jsCodetoRun), true);
            }
        }
        /// <summary>
        /// Ignores its argument and always returns the same error-toast script.
        /// </summary>
        private string getjQueryCodeErro(string jsCodetoRun)
        {
            StringBuilder jrunnableCodeBuilder = new StringBuilder();
            jrunnableCodeBuilder.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");
            return (jrunnableCodeBuilder.ToString());
        }
        /// <summary>
        /// Same registration choice as runjQueryCode, but for the error script.
        /// </summary>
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

        /// <summary>
        /// Returns to the TransBanco list.
        /// </summary>
        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("Banco.aspx");
        }
    }

}
