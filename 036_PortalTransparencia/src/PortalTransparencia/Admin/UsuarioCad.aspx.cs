/*
 * Adds or updates an admin user. The "Editar" session flag chooses between an insert and an update
 * of the row whose key is in "idUser", and on a first load in edit mode the form is filled from
 * session. Passwords are stored as SHA1 hex digests from FormsAuthentication, the same form
 * Login.aspx compares against. Both write paths remove the user keys and the flag afterwards, even
 * on failure, so another save on the same page takes the insert path.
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
    public partial class UsuarioCad : System.Web.UI.Page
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
                // The one-argument Redirect ends the response, so the form is never filled for an
                // anonymous request.
                Response.Redirect("~/Admin/Default.aspx");

            }

            // The form is filled only on the first request, so on a postback the values typed by
            // the user are not overwritten from session.
            if (!IsPostBack)
            {

                // Convert.ToInt32 of a missing key (null) gives 0, so without the flag the form
                // stays empty.
                int Edt = Convert.ToInt32(Session["Editar"]);

                if (Edt == 1)
                {
                    preecheDados();

                }



            }







        }


        private void preecheDados()
        {
            // These are the keys that LimparSessao removes after a save.
            txtCodUser.Value = Session["idUser"];
            txtLoginCad.Value = Session["nmUser"];
            txtSenhaCad.Value = Session["pwUser"];

        }

        /// <summary>
        /// Inserts a new user with the login text, the SHA1 hex of the password field and cd_Sr
        /// fixed to "0". An empty password field is still hashed, so the row gets the digest of the
        /// empty string.
        /// </summary>
        private void Salvar()
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(
                            "insert into transusuario(nm_Usuario,pw_Senha,cd_Sr) values(@nome,@senha,@cd)",
                            sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.Parameters.AddWithValue("@nome", txtLoginCad.Text);
                sqlCommand.Parameters.AddWithValue("@senha", FormsAuthentication.HashPasswordForStoringInConfigFile(Convert.ToString(txtSenhaCad.Value), "SHA1"));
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
                // Session keys are removed even when the insert fails and the exception is
                // rethrown.
                LimparSessao();
            }
        }



        /// <summary>
        /// Removing "Editar" is what sends the next save down the insert path.
        /// </summary>
        private void LimparSessao()
        {
            Session.Remove("idUser");
            Session.Remove("nmUser");
            Session.Remove("pwUser");
            Session.Remove("Editar");
        }

        public void Editar(Int32 f_Id)
        {
            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand(
                            "update transusuario set nm_Usuario=@nome, pw_Senha=coalesce(@senha, pw_Senha) where id_usuario=@id",
                            sqlConnection);
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.Parameters.AddWithValue("@nome", txtLoginCad.Text);
                sqlCommand.Parameters.AddWithValue("@senha", string.IsNullOrEmpty(Convert.ToString(txtSenhaCad.Value)) ? (object)DBNull.Value : FormsAuthentication.HashPasswordForStoringInConfigFile(Convert.ToString(txtSenhaCad.Value), "SHA1"));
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
            // Only the value 1 selects the update; a missing key or any other value selects the
            // insert.
            int Edt = Convert.ToInt32(Session["Editar"]);


            if (Edt == 1)
            {
                object id = Session["idUser"];
                // The unboxing cast needs "idUser" to hold a boxed Int32; a missing key throws
                // NullReferenceException and any other type throws InvalidCastException.
                Editar((Int32)id);

                lbl.Visible = true;
                // Returning here keeps an edit from also running Salvar.
                return;
            }
            Salvar();

            lbl.Visible = true;


        }


        /// <summary>
        /// Returns the same "saved" success toast line on every call, whatever the argument.
        /// </summary>
        private string getjQueryCode(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showSuccessToast', 'Salvo Com sucesso...');");

            return sb1.ToString();
        }

        /// <summary>
        /// Inside an async postback, only blocks registered through ScriptManager reach the
        /// browser; otherwise ClientScript adds the block to the page. Each call uses a new Guid
        /// key.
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
        /// Returns a fixed error toast line, whatever the argument.
        /// </summary>
        private string getjQueryCodeErro(string jsCodetoRun)
        {

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendLine("$().toastmessage('showErrorToast', 'Ocorreu um Erro  ...');");

            return sb1.ToString();
        }

        /// <summary>
        /// Same registration choice as runjQueryCode, with the error toast.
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


        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            Response.Redirect("Usuario.aspx");

        }

    }
} 
