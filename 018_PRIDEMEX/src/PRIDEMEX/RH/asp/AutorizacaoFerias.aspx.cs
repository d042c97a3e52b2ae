/*
 * Lists pending vacation requests and lets the viewer approve or reject them in two stages; the
 * identity RH sees the PES_PENDENTES_RH list and anyone else sees the PES_PENDENTES_GESTOR list.
 * RH approval sets the RH flag and hands the request on to the manager, while manager approval
 * finishes it and gives the linked vacation record situation 2. Rejection goes through a client
 * popup: gwFerias_RowCreated writes an icon that stores the request id in a hidden field.
 * btnConfirmar_Click reads that id back and marks both the request and its record as rejected,
 * with situation 3.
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
    public partial class AutorizacaoFerias : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          // The grid is bound only on the first request; the handlers rebind it after changing
          // data.
          if(!IsPostBack)
              carregaGrid();
        }

        private void carregaGrid()
        {
            eveSolicitacaoFerias eve = new eveSolicitacaoFerias();
            List<clsSolicitacaoFerias> Pedidos = new List<clsSolicitacaoFerias>();

            if (User.Identity.Name.ToUpper() == "RH")
            {
                Pedidos = eve.fSearch("PES_PENDENTES_RH");
            }
            else
            {
                Pedidos = eve.fSearch("PES_PENDENTES_GESTOR");
            }
            
            gwFerias.DataSource = Pedidos;
            gwFerias.DataBind();
        }

        protected void btNegar_Click(object sender, ImageClickEventArgs e) { }

        protected void btAutorizar_Click(object sender, ImageClickEventArgs e) { }

        protected void gwFerias_RowCreated(object sender, GridViewRowEventArgs e)
        {
            clsSolicitacaoFerias obj = new clsSolicitacaoFerias();

            if (e.Row.DataItem != null)
            {
                obj = (clsSolicitacaoFerias)e.Row.DataItem;
                                
                // DataItem is set only while rows are being data-bound, so this cell text is
                // written at binding time. The script finds the hidden field by its rendered
                // client id, so renaming hdIdAutorizacaoFerias or its containers breaks the link.
                e.Row.Cells[4].Text = "<img src=\"../App_Themes/White/Images/reprove.ico\" id=\"btnImprimir\" style=\"cursor:hand;\" alt='Agendar' ";
                e.Row.Cells[4].Text += " onclick=\"javascript:";
                e.Row.Cells[4].Text += " ASPxPopupControl2.Show();";
                e.Row.Cells[4].Text += " var obj = document.getElementById('ctl00_ConteudoCorpo_hdIdAutorizacaoFerias'); obj.value='" + obj.pid_SolicitacaoFerias + "';\">";
            }
        }

        protected void btnConfirmar_Click(object sender, EventArgs e)
        {
          // The id comes from the hidden field that the row icon fills on the client.
          int id =  Convert.ToInt32(hdIdAutorizacaoFerias.Value);

          List<clsSolicitacaoFerias> pendentes = new eveSolicitacaoFerias().fSearch(User.Identity.Name.ToUpper() == "RH" ? "PES_PENDENTES_RH" : "PES_PENDENTES_GESTOR");
          // Only ids in the current viewer's pending list are acted on. Any other id returns
          // silently, with no alert and no rebind.
          if (pendentes == null || !pendentes.Exists(p => p.pid_SolicitacaoFerias == id))
              return;

          eveRegistroFerias eveReg = new eveRegistroFerias();
          eveSolicitacaoFerias eveSol = new eveSolicitacaoFerias();

                /*Alterando a solicitação*/
                eveSol.pid_SolicitacaoFerias = id;
                eveSol.fSearch("PES",true);

                if (User.Identity.Name.ToUpper() == "RH")
                {
                    // An RH rejection sets the RH flag to false and resets the manager's flag to
                    // null before saving the reason.
                    eveSol.pfl_AprovadoRH = false;
                    eveSol.pfl_AprovadoGestor = null;
                    eveSol.pds_MotivoReprovacaoRH = txtMotivoReprovação.Text;
                    eveSol.fSave(false);
                    
                    eveReg.pid_RegistroFerias = eveSol.pid_RegistroFerias;
                    eveReg.fSearch("PES", true);
                    // Situation 3 is treated by the request page, like 0, as schedulable again.
                    eveReg.pcd_Situacao = 3;
                    eveReg.pds_Observacao = txtMotivoReprovação.Text;
                    eveReg.fSave(false);
                }
                else
                {               
                    eveSol.pfl_AprovadoGestor = false;
                    eveSol.pds_MotivoReprovacaoGestor = txtMotivoReprovação.Text;
                    eveSol.fSave(false);
                    
                    eveReg.pid_RegistroFerias = eveSol.pid_RegistroFerias;
                    eveReg.fSearch("PES", true);
                    eveReg.pcd_Situacao = 3;
                    eveReg.pds_Observacao = txtMotivoReprovação.Text;
                    eveReg.fSave(false);
                }
                ClientScript.RegisterStartupScript(typeof(string), "Startup", "alert('As Férias Foram Reprovadas!'); ASPxPopupControl2.Hide();", true);  
            carregaGrid();           
        }

        protected void gwFerias_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The argument is parsed before the command name is checked, so every command raised
            // by this grid must carry an integer argument.
            int intIdServico = int.Parse(e.CommandArgument.ToString());

            if (e.CommandName == "Autorizar")
            {
                eveRegistroFerias eveReg = new eveRegistroFerias();
                eveSolicitacaoFerias eveSol = new eveSolicitacaoFerias();

                /*Alterando a solicitação*/
                eveSol.pid_SolicitacaoFerias = intIdServico;
                eveSol.fSearch("PES",true);

                if (User.Identity.Name.ToUpper() == "RH")
                {
                    eveSol.pfl_AprovadoRH = true;
                    // The manager flag is reset to null so the request waits for the manager; the
                    // vacation record is left unchanged at this stage.
                    eveSol.pfl_AprovadoGestor = null;
                    eveSol.fSave(false);
                    ClientScript.RegisterStartupScript(typeof(string), "Startup", "alert('A autorização foi realizada com sucesso e enviada ao Gestor!'); ASPxPopupControl2.Hide();", true);  
                }
                else
                {               
                    eveSol.pfl_AprovadoGestor = true;
                    eveSol.fSave(false);

                    eveReg.pid_RegistroFerias = eveSol.pid_RegistroFerias;
                    eveReg.fSearch("PES", true);
                    // Manager approval is the final step, so only here does the record move to
                    // situation 2.
                    eveReg.pcd_Situacao = 2;
                    eveReg.fSave(false);

                    ClientScript.RegisterStartupScript(typeof(string), "Startup", "alert('Autorização de Férias Concluída com sucesso!'); ASPxPopupControl2.Hide();", true);  
                }

                carregaGrid();
            }
        }  
    }
}
