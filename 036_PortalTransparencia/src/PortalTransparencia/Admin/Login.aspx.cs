/*
 * Checks a typed user name and the SHA1 hash of the typed password against TRANSUsuario. On a
 * match, it stores the name in the "login" session value that the other admin pages test before
 * serving, then redirects to Principal.aspx. The password is hashed before the query, so pw_Senha
 * must hold the same hex digests that UsuarioCad writes, and the comparison itself happens in SQL.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Configuration;
using System.Web.Security;




namespace PortalTransparencia.Admin
{
    public partial class Default : System.Web.UI.Page
    {

        protected int idUsuario;
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        


        private void carregarInfo()
        {
         

            
        }


        public static string ConnectionString
        {
            get { return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString;}

        }



        protected void btnEnviar_OnClick(object sender, EventArgs e)
        {

            object login = txtLogin.Value;
            // Gives the digest as upper-case hex, 40 characters for SHA1; an empty field still
            // hashes the empty string.
            string pw = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Convert.ToString(txtSenha.Value), "SHA1");

            if (ExisteLogin(login,pw))
            {
                Session.Add("login", login);
                Response.Redirect("~/Admin/Principal.aspx");
            }
            else
            {
                // The same message is shown whether the name or the password did not match.
                lblMsg.Visible = true;
                lblMsg.Text = "* Login / Senha Inválidos";
            }


        }


        /// <summary>
        /// Returns true as soon as the query yields a row; the loop body returns on its first pass,
        /// so at most one row is read and zero rows give false. The finally block closes the reader
        /// and the connection on both returns and on exceptions, which reach the click handler.
        /// </summary>
        private Boolean ExisteLogin(object nome, object senha)
        {
            SqlConnection conn = null;
            SqlCommand myCommand = null;
            SqlDataReader dr = null;


            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString);
            try
            {
            conn.Open();
            string sql = "select * from TRANSUsuario where nm_Usuario=@nm and pw_Senha=@pw";
            myCommand = new SqlCommand(sql);
            myCommand.Connection = conn;
            // With Size 200, input values longer than 200 characters are cut to that length before
            // they are sent.
            myCommand.Parameters.Add(new SqlParameter("@nm", System.Data.SqlDbType.VarChar, 200, "nm_Usuario")).Value = nome;
            myCommand.Parameters.Add(new SqlParameter("@pw", System.Data.SqlDbType.VarChar, 200, "pw_Senha")).Value = senha;
            dr = myCommand.ExecuteReader();


            while (dr.Read())
            {

                // Session.Add replaces an existing key, so the later Add in btnEnviar_OnClick
                // writes the same value again.
                Session.Add("login", nome);
                return true;
            }



            return false;
            }
            finally
            {
                if (dr != null) dr.Close();
                conn.Close();
            }


        }



    }
} 
