/*
 * Master page for the admin area. On the first GET it points the logo link at the application's
 * default page. It also shows a client name read from the transbanco table. The connection string
 * comes from the same "sqlTrans" entry that the admin pages use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace WebSite
{
    public partial class Admin : System.Web.UI.MasterPage
    {

        /// <summary>
        /// Read from configuration on every access.
        /// </summary>
        public static string ConnectionStringTrans
        {
            get
            {
                return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString;
            }
        }

        /// <summary>
        /// Seta a home page com o link dinâmico
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both steps run only on the first GET, so postbacks do not recompute the link or the
            // client name.
            if (!this.IsPostBack)
            {
                SetarHomePage();
                carregarNomeCliente();
            }
        }

        /// <summary>
        /// Reads every transbanco row and leaves the nm_Cliente of the last row read in the label.
        /// If there are no rows, or an error is caught, the label keeps the text it already had.
        /// </summary>
        private void carregarNomeCliente()
        {
            SqlConnection conn = null;
            SqlCommand comm = null;
            SqlDataReader myRead = null;
            try
            {
                conn = new SqlConnection(ConnectionStringTrans);
                conn.Open();
                string stQuery = "select * from transbanco";
                comm = new SqlCommand(stQuery);
                comm.Connection = conn;
                myRead = comm.ExecuteReader();
                while (myRead.Read())
                {
                    nmC.Text = Convert.ToString(myRead["nm_Cliente"]);
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }
            finally
            {
                if (myRead != null)
                    myRead.Close();
                if (conn != null)
                    conn.Close();
            }
        }

        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
        }

        protected void teste_onclick(object sender, EventArgs e)
        {
        }

        protected void HeadLoginStatus_LoggedOut(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Seta a homepage para o link root atual.
        /// </summary>
        protected void SetarHomePage()
        {
            // pega o virtual path
            string virtualP = System.Web.HttpContext.Current.Request.ApplicationPath == "/" ? "" : System.Web.HttpContext.Current.Request.ApplicationPath;
            // carrega o url para a variavel
            string paginaAtual = System.Web.HttpContext.Current.Request.Url.Scheme + "://" + System.Web.HttpContext.Current.Request.Url.Authority + virtualP;
            // seta o href com o campo link
            logotipo.HRef = paginaAtual + "\\" + "default.aspx";
        }
    }
}
