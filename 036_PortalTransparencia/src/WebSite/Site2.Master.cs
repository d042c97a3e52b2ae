namespace WebSite
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class Site2 : System.Web.UI.MasterPage
    {

        #region Propriedades
        public static string ConnectionStringTrans
        {
            get { return System.Web.Configuration.WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
            }
            //Essa é para aparecer de inicial, a DefaultPage e Marcar o Home da Barra
            if (!this.IsPostBack)
            {
                SetarHomePage();
                carregarNomeCliente();
            }         

        }

        private void carregarNomeCliente()
        {

            //Instanciando a conexão
            System.Data.SqlClient.SqlConnection conTransAdo = null;
            //Instanciando o comando que eu vou executar com a minha conexão
            System.Data.SqlClient.SqlCommand cmdTransAdo = null;
            //Instanciando o leitor do banco de dados Ex: Eu recebo os dados do banco através o leitor
            System.Data.SqlClient.SqlDataReader dr = null;

            try
            {
                conTransAdo = new System.Data.SqlClient.SqlConnection(ConnectionStringTrans);
                conTransAdo.Open();


                //string do comando sql
                string sqlTransAdo = "select * from transbanco";


                //Armazendo a conexao com o banco de dados
                cmdTransAdo = new System.Data.SqlClient.SqlCommand(sqlTransAdo);
                //Executando a conexão
                cmdTransAdo.Connection = conTransAdo;

                //Executando o comando
                dr = cmdTransAdo.ExecuteReader();
                //Esse while serve para automaticamente todas as linhas obtidas sejam retornadas
                while (dr.Read())
                {
                    nmC.Text = Convert.ToString(dr["nm_Cliente"]);
                
                }


            }
            catch (Exception ex)
            {
                string aa = ex.Message;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (conTransAdo != null) conTransAdo.Close();
            }
          
        }



        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
        }

        protected void HeadLoginStatus_LoggedOut(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filtra a página para aparecer como padrão, marcada, na barra de opções.
        /// </summary>
        protected void SetarHomePage()
        {
            string applicationPath = (System.Web.HttpContext.Current.Request.ApplicationPath == "/")
                                         ? ""
                                         : System.Web
                                                   .HttpContext
                                                   .Current
                                                   .Request
                                                   .ApplicationPath;
            string caminho = System.Web.HttpContext.Current.Request.Url.Scheme + "://" +
                             System.Web.HttpContext.Current.Request.Url.Authority + applicationPath;


            logotipo.HRef = caminho + @"\default.aspx";

        }


    }
}
