/*
 * Shows the logged user's vacation records, found by using the session user's code as the
 * matricula. For records in situation 0 or 3, each row gets an icon that opens a popup and fills
 * hidden fields with the record id and the remaining balance. btnConfirmar_Click checks both dates
 * and saves a request tied to that record under the upper-cased identity name. It then moves the
 * record to situation 1, so the row no longer offers scheduling.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxLoadingPanel;
using DevExpress.Web;
using Pridemex.RHWeb.DAO.Event;
using Pridemex.RHWeb.DAO.Table;
using classRHWEB.Funcoes;

namespace PRIDEMEX.RH.asp
{
    public partial class ControleDeFerias : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Client-side date formatting is attached on every request, including postbacks.
            txtPeriodoDe.Attributes.Add("onkeypress", "fFormataCampoData(this);");
            txtPeriodoAte.Attributes.Add("onkeypress", "fFormataCampoData(this);");

            if (!IsPostBack)
              carregarGrid();
        }

        private void carregarGrid()
        {
            eveRegistroFerias eveFerias = new eveRegistroFerias();
            List<clsRegistroFerias> registroFerias = new List<clsRegistroFerias>();
            // The session user's code must be numeric, because it is converted to int to serve as
            // the matricula.
            eveFerias.pid_Matricula = Convert.ToInt32(((global::asp.Event.eveCADUSUARIOS)Session["User"]).pID_CODIGO);
            registroFerias = eveFerias.fSearch("PES_POR_MATRICULA");
            
            gwFerias.DataSource = registroFerias;
            gwFerias.DataBind();
        }

        protected void btAgendar_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btAgendar = (ImageButton) sender;
            int idServico = Convert.ToInt32(btAgendar.CommandArgument);
        }

        protected void gwFerias_RowCreated(object sender, GridViewRowEventArgs e)
        {
            clsRegistroFerias obj = new clsRegistroFerias();

            if (e.Row.DataItem != null)
            {
                obj = (clsRegistroFerias)e.Row.DataItem;

               // Any situation other than 0 or 3 empties the action cell, so only those records
               // can be scheduled.
               if (obj.pcd_Situacao != 0 && obj.pcd_Situacao != 3)
               {
                   e.Row.Cells[8].Text = "";
               }
               else 
               {
                e.Row.Cells[8].Text = "<img src=\"../App_Themes/White/Images/agenda.ico\" id=\"btnImprimir\" style=\"cursor:hand;\" alt='Agendar' ";
                e.Row.Cells[8].Text += " onclick=\"javascript:";
                e.Row.Cells[8].Text += " ASPxPopupControl2.Show(); ctl00_ConteudoCorpo_ASPxPopupControl2_txtPeriodoDe.focus();";
                // Both hidden fields are found by their rendered client ids, which depend on the
                // control names and their containers.
                e.Row.Cells[8].Text += " var obj = document.getElementById('ctl00_ConteudoCorpo_hdIdSolicitacaoFerias'); obj.value='" + obj.pid_RegistroFerias + "';";
                e.Row.Cells[8].Text += " var obj = document.getElementById('ctl00_ConteudoCorpo_hdqtdSaldoFerias'); obj.value='" + obj.pqtd_SaldoDias + "';\">";
               }
            }
        }

        protected void btnConfirmar_Click(object sender, EventArgs e)
        {
            DateTime PeriodoAte;
            // Dates are parsed with the thread's current culture. A failure on either date shows
            // an alert, rebinds the grid and returns before anything is saved.
            if (DateTime.TryParse(txtPeriodoAte.Text, out PeriodoAte)== false)
            { 
             ClientScript.RegisterStartupScript(typeof(string),
                                                "Startup",
                                                "alert('Digite uma data válida no formado dd/mm/aaaa!'); ASPxPopupControl2.Hide();",
                                                 true);
             carregarGrid();
             return;
            }
            DateTime PeriodoDe;
            if (DateTime.TryParse(txtPeriodoDe.Text, out PeriodoDe) == false)
            {
                ClientScript.RegisterStartupScript(typeof(string),
                                                "Startup",
                                                "alert('Digite uma data válida no formado dd/mm/aaaa!'); ASPxPopupControl2.Hide();",
                                                 true);

                carregarGrid();
                return;
            }

          int id =  Convert.ToInt32(hdIdSolicitacaoFerias.Value);

          eveSolicitacaoFerias eveSol = new eveSolicitacaoFerias();
                /*Alterando a solicitação*/
                eveSol.pid_RegistroFerias = id;
                // Convert.ToDateTime uses the same current culture as the TryParse checks above,
                // so it cannot fail on text that passed them.
                eveSol.pdt_PeriodoSolicitadoDe = Convert.ToDateTime(txtPeriodoDe.Text);
                eveSol.pdt_PeriodoSolicitadoAte = Convert.ToDateTime(txtPeriodoAte.Text);
                eveSol.pnm_funcionario = this.Page.User.Identity.Name.ToUpper();
                eveSol.fSave(false);

                /*Alterando o status da solicitação*/
                eveRegistroFerias eveReg = new eveRegistroFerias();
                eveReg.pid_RegistroFerias = id;
                eveReg.fSearch("PES", true);
                // Situation 1 removes the schedule icon on the next bind, until a rejection sets
                // situation 3.
                eveReg.pcd_Situacao = 1;
                eveReg.fSave(false);
                ClientScript.RegisterStartupScript(typeof(string), "Startup", "alert('Solicitação de Férias enviada com sucesso ao RH!'); ASPxPopupControl2.Hide();", true);  
        
            carregarGrid();
        }

        
    }
}
