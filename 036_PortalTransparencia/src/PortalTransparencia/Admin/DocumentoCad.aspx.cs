/*
 * Inserts or updates rows in transdocumento from a form with a document type dropdown, a name box,
 * a date and an uploaded PDF, for a session with Session["login"] set. On every load it fills the
 * type list and reads the final year from transbanco. It then uses that year to pick a connection
 * and read the latest date a new document may carry. Uploading a PDF saves it under ~/Admin/PDF
 * and leaves its file name in Session["nmArq"], which the save writes into im_Documento.
 * Session["EditarDoc"] equal to 1 switches the save to an update of the row whose id is in
 * Session["idUser"].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.Web.ASPxGridView;
using System.IO;
using System.Drawing.Imaging;
using System.Web.Configuration;

namespace PortalTransparencia.Admin
{
    public partial class DocumentoCad : System.Web.UI.Page
    {
        public static string ConnectionString
        {
            get
            {
                return WebConfigurationManager.ConnectionStrings["sqlTrans"].ConnectionString;
            }
        }
        public int tipoD;
        public string idUsuario = string.Empty;
        /// <summary>
        /// Latest document date accepted for a new insert; it keeps DateTime.Now when the parameter
        /// lookup finds nothing or fails.
        /// </summary>
        public DateTime dataD = DateTime.Now;
        /// <summary>
        /// Year read from the last transbanco row, used to build the name of the connection string
        /// that pegaData opens.
        /// </summary>
        public int yearF = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            object vSessao = Session["login"];
            if (vSessao == null)
            {
                Response.Redirect("~/Admin/Default.aspx");
            }
            else
            {
                // Runs on every request, postbacks included, and must come before pegaData because
                // it sets yearF.
                carregarTipoDocumento();
                // Prefills only on the first request; on postbacks the form keeps what was posted.
                if (!IsPostBack)
                {
                    int editar = Convert.ToInt32(Session["EditarDoc"]);
                    if (editar == 1)
                    {
                        preecheDados();
                    }
                }
                // Page_Load runs before control events, so dataD is current by the time
                // btnSalvar_OnClick compares against it.
                pegaData();
            }
        }

        protected void pegaData()
        {
            SqlConnection conn = null;
            SqlCommand comm = null;
            SqlDataReader myRead = null;
            try
            {
                // For example, yearF 2013 selects the "sql2013" entry; if no entry by that name
                // exists, the lookup throws, the catch ignores it and dataD stays at its default.
                conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["sql" + yearF.ToString()].ConnectionString);
                conn.Open();
                string stQuery = "select * from CONTPARAMETROS where cd_parametro=@param and cd_exercicio=@exercicio";
                comm = new SqlCommand(stQuery);
                comm.Connection = conn;
                comm.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "cd_parametro")).Value = "dataparapublicacaobd";
                comm.Parameters.AddWithValue("@exercicio", yearF);
                myRead = comm.ExecuteReader();
                // With several matching rows, the last one read sets dataD.
                while (myRead.Read())
                {
                    dataD = Convert.ToDateTime(myRead["ds_Valor"]);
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
        private void carregarTipoDocumento()
        {
            SqlConnection con = null;
            SqlDataAdapter adapter = null;
            DataSet ds = new DataSet();
            SqlCommand comm = null;
            SqlDataReader myRead = null;
            try
            {
                con = new SqlConnection(ConnectionString);
                adapter = new SqlDataAdapter("select * from transdocumentotipo", con);
                adapter.SelectCommand.CommandType = CommandType.Text;
                con.Open();

                // Fill returns the number of rows added, so an empty type table leaves the
                // dropdown unbound.
                int ok = adapter.Fill(ds);
                if (ok != 0)
                {
                    ddlTipoDocumento.DataSource = ds;
                    ddlTipoDocumento.DataBind();

                }
                con.Close();
                con.Open();
                string stQuery = "select * from transbanco";
                comm = new SqlCommand(stQuery);
                comm.Connection = con;
                myRead = comm.ExecuteReader();
                // Only the last row read counts; an empty transbanco leaves yearF at 0.
                while (myRead.Read())
                {
                    yearF = Convert.ToInt32(myRead["nr_AnoFinal"]);
                }

            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }
            finally
            {
                con.Close();
            }
        }
        protected void ddlTipoDocumento_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            tipoD = Convert.ToInt32(ddlTipoDocumento.Value);
        }
        private void preecheDados()
        {
            txtCodigo.Value = Session["idDoc"];
            txtNmDoc.Value = Session["Desd"];
            SqlCommand comm = null;
            SqlDataReader myRead = null;
            SqlConnection conn = new SqlConnection(ConnectionString);
            try
            {
                conn.Open();
                string stQuery = "select * from TRANSDocumentoTipo where id_DocumentoTipo=@param";
                comm = new SqlCommand(stQuery);
                comm.Connection = conn;
                // Selects the dropdown entry whose value matches Session["idDocTipo"]; when no row
                // matches, the selection is left as it was.
                comm.Parameters.Add(new SqlParameter("@param", SqlDbType.NVarChar, 250, "id_DocumentoTipo")).Value = Session["idDocTipo"];
                myRead = comm.ExecuteReader();
                while (myRead.Read())
                {
                    ddlTipoDocumento.Value = Convert.ToString(myRead["id_DocumentoTipo"]);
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
                conn.Close();
            }
            
        }
        private void Salvar()
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            try
            {
                con.Open();
                // cd_Sr is always written as "0" for new rows.
                SqlCommand cmd = new SqlCommand("insert into transdocumento(id_DocumentoTipo,nm_Documento,im_Documento,dt_Documento,cd_Sr) values(@idDocTipo,@nmDoc,@nmArq,@dtDoc,@cd)", con);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@idDocTipo", ddlTipoDocumento.Value);
                cmd.Parameters.AddWithValue("@nmDoc", txtNmDoc.Value);
                // nmArq is the file name SavePostedFile stored after an upload; btnSalvar only
                // calls this method when it is set.
                cmd.Parameters.AddWithValue("@nmArq", Session["nmArq"]);
                cmd.Parameters.AddWithValue("@dtDoc", ddlDataDoc.Value);
                cmd.Parameters.AddWithValue("@cd", "0");
                cmd.ExecuteNonQuery();
                // LimparSessao does not clear nmArq, so it is removed here after a successful
                // write.
                Session.Remove("nmArq");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
                // Runs even when the write fails, so the edit flag and ids are cleared in either
                // case.
                LimparSessao();
            }
        }
        private void LimparSessao()
        {
            Session.Remove("idDoc");
            Session.Remove("dsDocTipo");
            Session.Remove("nmDoc");
            Session.Remove("pdDoc");
            Session.Remove("dtDoc");
            Session.Remove("EditarDoc");
        }
        public void Editar(int f_Id)
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            try
            {
                con.Open();
                // ISNULL(NULLIF(@nmArq, ''), im_Documento) keeps the stored file when nothing was
                // uploaded: a null Session["nmArq"] becomes "" through Convert.ToString, NULLIF
                // turns that into NULL, and ISNULL falls back to the current column.
                SqlCommand cmd = new SqlCommand("update transdocumento set id_DocumentoTipo=@idDocTipo, nm_Documento=@nmDoc, im_Documento=ISNULL(NULLIF(@nmArq, ''), im_Documento), dt_Documento=@dtDoc where id_Documento=@idDoc", con);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@idDocTipo", ddlTipoDocumento.Value);
                cmd.Parameters.AddWithValue("@nmDoc", txtNmDoc.Value);
                cmd.Parameters.AddWithValue("@nmArq", Convert.ToString(Session["nmArq"]));
                cmd.Parameters.AddWithValue("@dtDoc", ddlDataDoc.Value);
                cmd.Parameters.AddWithValue("@idDoc", f_Id);
                cmd.ExecuteNonQuery();
                Session.Remove("nmArq");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                con.Close();
                LimparSessao();
            }
        }

        protected void btnSalvar_OnClick(object sender, EventArgs e)
        {
            // Edit mode skips both the upload requirement and the date limit; insert mode needs an
            // uploaded file and a document date no later than dataD.
            int ed = Convert.ToInt32(Session["EditarDoc"]);
            object vSessao = Session["nmArq"];
            if (ed == 1)
            {
                object vuserSessao = Session["idUser"];
                // The unboxing cast requires Session["idUser"] to hold an int.
                Editar((int)vuserSessao);
                lbl.Visible = true;
                lbl.Text = "* Dados Cadastrados com sucesso!";
            }
            else
            {
                // Without an uploaded file nothing is saved and no message is shown.
                if (vSessao != null)
                {
                    // Example: with dataD of 31/03, a document dated 15/04 is refused and the
                    // limit is shown in the label.
                    if (dataD >= ddlDataDoc.Date)
                    {
                        Salvar();
                        lbl.Visible = true;
                        lbl.Text = "* Dados Cadastrados com sucesso!";
                    }
                    else
                    {
                        lbl.Visible = true;
                        lbl.Text = "* Data Documento é maior que a permitida: " + dataD.ToShortDateString();
                    } 
                }
            }
        }

        private void teste()
        {
            object vuserSessao = Session["nmArq"];
        }

        private string getjQueryCode(string jsCodetoRun)
        {
            StringBuilder jrunnableCodeBuilder = new StringBuilder();
            jrunnableCodeBuilder.AppendLine("$().toastmessage('showSuccessToast', 'Salvo Com sucesso...');");
            return (jrunnableCodeBuilder.ToString());
        }
        private void runjQueryCode(string jsCodetoRun)
        {
            // Same async-postback split as runjQueryCodeErro; the Guid key keeps each registration
            // separate.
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
        protected void btnVoltar_OnClick(object sender, EventArgs e)
        {
            // Clears edit state before leaving, so a later visit starts in insert mode.
            LimparSessao();
            Response.Redirect("Documento.aspx");
        }

        protected void uplImage_FileUploadComplete(object sender, DevExpress.Web.ASPxUploadControl.FileUploadCompleteEventArgs e)
        {
            // SavePostedFile always returns an empty string, so the upload callback carries no
            // data.
            e.CallbackData = SavePostedFile(e.UploadedFile);
            lbl.Visible = true;
            lbl.Text = "* Upload realizado com Sucesso!";

        }

        protected string SavePostedFile(DevExpress.Web.ASPxUploadControl.UploadedFile uploadedFile)
        {            
            if (!uploadedFile.IsValid)
                return string.Empty;

            // GetFileName drops any client directory part; for example, a posted "C:\docs\a.PDF"
            // becomes "a.PDF", which passes the case-insensitive .pdf check.
            string imageFileName = Path.GetFileName(uploadedFile.FileName);
            if (string.IsNullOrEmpty(imageFileName) || !string.Equals(Path.GetExtension(imageFileName), ".pdf", StringComparison.OrdinalIgnoreCase))
                return string.Empty;

            // The file is written under ~/Admin/PDF with the client's own file name.
            string pathToSave_100 = Path.Combine(MapPath("~/Admin/PDF/"), imageFileName);
            uploadedFile.SaveAs(pathToSave_100);
            String paginaAtualArquivo = Server.MapPath("~/Admin/PDF/" + imageFileName);
            // Session.Add replaces any earlier name, so only the most recent upload is saved with
            // the form.
            Session.Add("nmArq", imageFileName);
            return "";
        }
    }
}
