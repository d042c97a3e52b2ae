/*
 * Master page code that, on first load only, points the logo link at the application root and
 * fills label nmC with nm_Cliente read from table transbanco through the sqlTrans connection
 * string. On postbacks neither step runs, so the label and the link keep the values set on the
 * first load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using DevExpress.Web.ASPxMenu;
using System.Web.Security;
using System.Data.SqlClient;
using DevExpress.Web.ASPxGridView;
using System.Web.UI.WebControls;

namespace WebSite
{
    public partial class Site : System.Web.UI.MasterPage
    {
        /// <summary>
        /// The connection string is read from configuration on every access.
        /// </summary>
        public static string ConnectionStringTrans
        {
            get { return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Context.User.Identity.IsAuthenticated == true)
            {
            }

            if (!IsPostBack)
            {
                SetarHomePage();
                carregarNomeCliente();

            }

        }

        private void carregarNomeCliente()
        {

           

            SqlConnection sqlcon = null;
            SqlCommand sqlcom = null;
            SqlDataReader sqlread = null;
            try
            {
                sqlcon = new
                SqlConnection
                (ConnectionStringTrans);
                sqlcon.Open();

                string sqlstr = "select * from transbanco";
                sqlcom = new SqlCommand(sqlstr);
                sqlcom.Connection = sqlcon;
                sqlread = sqlcom.ExecuteReader();
                // Each row overwrites the label, so the last row read decides the name shown. With
                // no rows the label keeps its markup text.
                while (sqlread.Read())
                {
                    nmC.Text = Convert.ToString(sqlread["nm_Cliente"]);
                }


            }
            catch (Exception err)
            {
                string erro = err.Message;
            }
            finally
            {
                // The reader is closed before the connection; either may be null if opening or
                // executing failed.
                if (sqlread != null)
                {
                    sqlread.Close();
                }
                if (sqlcon != null)
                {
                    sqlcon.Close();
                }
            }


        }

        protected void Login1_Authenticate(object sender, System.Web.UI.WebControls.AuthenticateEventArgs e)
        {

        }

        protected void HeadLoginStatus_LoggedOut(object sender, EventArgs e)
        {

        }

        protected void SetarHomePage()
        {
            string appPath = (HttpContext.Current.Request.ApplicationPath == "/") ? "" : HttpContext.Current.Request.ApplicationPath;
            var homePage = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + appPath;
            logotipo.HRef = homePage + "\\default.aspx";
        }
    }
}
