/*
 * Restricts the time-report page to signed-in users. On request, it checks an XML data file for
 * personal data that matches the logged-in user before handing off to the shared report viewer.
 * The chosen period is stored in session first, so it is already set when Server.Transfer runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.UI.WebControls.Expressions;
using asp.Event;
using asp.Table;

namespace PRIDEMEX.RH.asp
{
    public partial class RelatorioDePonto : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            dvMensagem.InnerText = "";
            
            if (!User.Identity.IsAuthenticated)
            {
                // Passing true ends the response here, so anonymous users never reach the script
                // attributes below.
                Response.Redirect("Default.aspx", true);
            }


               txtPeriodoDe.Attributes.Add("onkeypress", "fFormataCampoData(this);");
               txtPeriodoAte.Attributes.Add("onkeypress", "fFormataCampoData(this);");

            
        }

        protected void btnGerar_Click(object sender, ImageClickEventArgs e)
        {
            Session["PeriodoDe"] = txtPeriodoDe.Text;
            Session["PeriodoAte"] = txtPeriodoAte.Text;
            
            System.Data.DataSet ponto = new System.Data.DataSet();
            string arquivo = MapPath("~/App_Data/014888.xml");
            if (System.IO.File.Exists(arquivo))
                ponto.ReadXml(arquivo);
            // The filter compares column chave to the session user's code converted to int. A
            // missing file leaves the DataSet with no tables, so Contains is false and the
            // no-report message is shown. Session["User"] must hold an eveCADUSUARIOS or the cast
            // throws.
            if (ponto.Tables.Contains("DADOSPESSOAIS") && ponto.Tables["DADOSPESSOAIS"].Select(string.Format("chave='{0}'", Convert.ToInt32(((eveCADUSUARIOS)Session["User"]).pID_CODIGO))).Length > 0)
                Server.Transfer("~/rpt/wfReportViewer.aspx", true);
            else
                dvMensagem.InnerText = "Não há relatório de ponto para o seu cadastro.";
            
        }
    }
}
