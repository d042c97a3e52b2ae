/*
 * Creates or edits one TransDocumentoTipo row. On the first request Page_Load checks the
 * "EditarDoc" session flag set by TipoDocumento, and when it is 1 fills the form from the session.
 * btnSalvar_OnClick reads the same flag to choose between Editar, which updates the row whose id
 * is in "idUser", and Salvar, which inserts a new row. Both save paths clear the flag and the
 * carried values in their finally blocks, so the edit state lasts for one save.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Security;
using System.Text;




namespace PortalTransparencia.Admin
{
    public partial class TipoDocumentoCad : System.Web.UI.Page
    {

        public string idUsuario = string.Empty;

        public static string ConnectionString
        {
            get { return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            object login = (Session["login"]);

            if (login == null)
            {
                // Redirect ends the response here, so unauthenticated requests never read the edit
                // state.
                Response.Redirect("~/Admin/Default.aspx");

            }

            // Filling only on the first request keeps postbacks from overwriting what the user
            // typed with the session values.
            if (!IsPostBack)
            {

                // Convert.ToInt32 of a missing entry gives 0, so opening the page without the flag
                // leaves the form empty for a new type.
                int EdtDoc = Convert.ToInt32(Session["EditarDoc"]);

                if (EdtDoc == 1)
                {
                    preecheDados();

                }



            }







        }


        private void preecheDados()
        {
            // txtCodigo shows the id and txtTipo the description that TipoDocumento copied from
            // the chosen row.
            txtCodigo.Value = Session["idDocTipo"];
            txtTipo.Value = Session["dsDocTipo"];


        }

        private void Salvar()
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(
                            "insert into transdocumentotipo(ds_DocumentoTipo,cd_Sr) values(@nome,@cd)",
                            sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.Parameters.AddWithValue("@nome", txtTipo.Text);
                // cd_Sr is always written as "0" for new types.
                sqlCommand.Parameters.AddWithValue("@cd", "0");
                sqlCommand.ExecuteNonQuery();






            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sqlConnection.Close();
                // In finally so the edit entries are cleared whether the insert succeeds or
                // throws.
                LimparSessao();
            }
        }



        /// <summary>
        /// Clears the entries that drive edit mode; afterwards "EditarDoc" converts to 0.
        /// </summary>
        private void LimparSessao()
        {
            Session.Remove("idDocTipo");
            Session.Remove("dsDocTipo");
            Session.Remove("EditarDoc");
        }

        public void Editar(Int32 f_Id)
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(
                            "update transdocumentotipo set ds_DocumentoTipo=@nome where id_DocumentoTipo=@id",
                            sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.Parameters.AddWithValue("@nome", txtTipo.Text);
                sqlCommand.Parameters.AddWithValue("@id", f_Id);
                sqlCommand.ExecuteNonQuery();




            }
            catch (Exception ex)
            {
                throw ex;



            }
            finally
            {
                sqlConnection.Close();
                LimparSessao();
            }



        }



        protected void btnSalvar_OnClick(object sender, EventArgs e)
        {
            // Once either save has run, LimparSessao has removed the flag, so a later click on the
            // same page reads 0 and inserts.
            int EdtDoc = Convert.ToInt32(Session["EditarDoc"]);


            if (EdtDoc == 1)
            {
                object id = Session["idUser"];
                // (Int32) unboxes the session value, which TipoDocumento stores as an int; a
                // missing or non-int entry makes this throw.
                Editar((Int32)id);

                lbl.Visible = true;
                return;
            }
            Salvar();

            lbl.Visible = true;


        }


        /// <summary>
        /// Returns a fixed script showing the "Salvo Com sucesso" success toast through the jQuery
        /// toastmessage plugin.
        /// </summary>
        private string getjQueryCode(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showSuccessToast', 'Salvo Com sucesso...');");

            return sb1.ToString();
        }

        /// <summary>
        /// Partial postbacks need ScriptManager registration to reach the browser, and full
        /// postbacks use ClientScript; a new GUID key per call avoids merging with earlier blocks.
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

        private string getjQueryCodeErro(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");

            return sb1.ToString();
        }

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


        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("TipoDocumento.aspx");

        }

    }
} 
