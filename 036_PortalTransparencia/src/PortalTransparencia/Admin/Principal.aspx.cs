/*
 * Admin page that shows two permission flags from the TRANSpermissao table as checkboxes and
 * writes each change back to the database. On the first request both flags are read into chk and
 * chkNota. Each checkbox change handler updates one column of the row with id_permissao 1 and then
 * reloads both boxes, so the page shows what was stored. A session value under "login" is
 * required, and its content decides whether the tst element is shown.
 */
namespace PortalTransparencia.Admin
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public partial class Principal : System.Web.UI.Page
    {

        #region Propriedades
        /// <summary>
        /// Read from the "sqlTrans" entry in web configuration on every access; if that entry is
        /// missing, the indexer returns null and this line fails with a null reference.
        /// </summary>
        public static string ConnectionString
        {
            get { return System.Web.Configuration.WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
          
            // Loading only on the first request keeps a postback from overwriting the checkbox
            // state the client just changed, which the change handlers then read.
            if (!IsPostBack)
            {
                carregarInfo();
            }

            object objeto = Session["login"];

            // The element is shown only when the login text contains the fixed marker; any other
            // login, or none, hides it.
            if (objeto != null && objeto.ToString().Contains("cecamportal")) {
                tst.Visible = true;
                
                   
            }else{
                tst.Visible = false;
                
            }


            // This check runs after the data load, so a first request without a session login
            // still queries the table before redirecting. Response.Redirect ends the response
            // here.
            if(objeto == null){
                 Response.Redirect("~/Admin/Default.aspx");
            }

        }

        private void carregarInfo(){
              
              System.Data.SqlClient.SqlConnection conTransAdo = null;
              System.Data.SqlClient.SqlCommand cmdTransAdo = null;
              System.Data.SqlClient.SqlDataReader dr = null;
                conTransAdo = new System.Data.SqlClient.SqlConnection(ConnectionString);
                conTransAdo.Open();
                string sqlTransAdo = "select * from TRANSpermissao";
                cmdTransAdo = new System.Data.SqlClient.SqlCommand(sqlTransAdo);
                cmdTransAdo.Connection = conTransAdo;
                dr = cmdTransAdo.ExecuteReader();
                // Every row overwrites both checkboxes, so with several rows the last one read
                // wins, and an empty table leaves them unchanged.
                while (dr.Read())
                {      
                    // Both columns are converted to int so that zero clears a box and any other
                    // value sets it; for example, 1 checks and 0 unchecks.
                    int aa = Convert.ToInt32(dr["cd_Permissao"]);
                    int bb = Convert.ToInt32(dr["cd_PermissaoNotaEmpenho"]);
                    teste(aa,bb);
                }
                dr.Close();
                conTransAdo.Close();
                
        }

        private void teste(int chek,int chekB){
            int oi = chek;
            int oiB = chekB;
            // Convert.ToBoolean on an int is true for any nonzero value, so 2 or -1 also check the
            // box.
            chk.Checked = Convert.ToBoolean(oi);
            chkNota.Checked = Convert.ToBoolean(oiB);


        }

        protected void chk_OnCheckedChanged(object sender, EventArgs e){
            bool choic = chk.Checked;
            // The write comes first and the reread second, so the box ends up showing the stored
            // value rather than only the click.
            atualizarPermissao(choic);
            carregarInfo();

        }

           protected void chkNota_OnCheckedChanged(object sender, EventArgs e){
                         bool choicN = chkNota.Checked;
                         atualizarPermissaoNotaEmpenho(choicN);
                        carregarInfo();

            
        }

        private void atualizarPermissao(bool ck)
        {
            System.Data.SqlClient.SqlConnection trans = new System.Data.SqlClient.SqlConnection(ConnectionString);
            try
            {
                trans.Open();
                // Only the row with id_permissao 1 is changed, and the bool parameter is sent as a
                // bit, 1 or 0.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("update transpermissao set cd_Permissao=@ck where id_permissao=@id", trans);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@ck", ck);
                cmd.Parameters.AddWithValue("@id", 1);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs whether the update succeeded or threw, so the connection is released
                // before any exception leaves the method.
                trans.Close();
            }

        }

         private void atualizarPermissaoNotaEmpenho(bool ckn)
        {
            System.Data.SqlClient.SqlConnection trans = new System.Data.SqlClient.SqlConnection(ConnectionString);
            try
            {
                trans.Open();
                // Same single row as in atualizarPermissao, but this updates the
                // cd_PermissaoNotaEmpenho column.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("update transpermissao set cd_PermissaoNotaEmpenho=@ckn where id_permissao=@id", trans);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@ckn", ckn);
                cmd.Parameters.AddWithValue("@id", 1);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                trans.Close();
            }

        }

     

    }
}
