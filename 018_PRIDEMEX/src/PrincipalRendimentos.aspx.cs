/*
 * Lets the user pick one of the recent income-statement files. If that XML holds data for the
 * logged-in user, it hands off to the shared report viewer with the reference kept in session.
 * Files are bound with their friendly name as the item text and their full path as the value.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;
using asp.Event;
using asp.Table;
using System.Web.UI.WebControls.Expressions;
using PRIDEMEX.General.Error;
using classRHWEB.XML.XMLRhWebInformeRendimento;

public partial class PrincipalRendimentos : System.Web.UI.Page
{
    #region Error trap
    ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"].ToString());
    #endregion


    public string getReferencia()
    {
        // SelectedItem is null when the list is empty, so this throws in that case.
        return ddlReferencias.SelectedItem.ToString();
    }

    /// <summary>
    /// CarregaReferenciaArquivos
    /// </summary>
    private void CarregaReferenciaArquivos()
    {
        ddlReferencias.DataSource = XMLRhWebInformeRendimentoFiles.RetornaInformeRendimentoUltimos(3);
        ddlReferencias.DataTextField = "nomeAmigavel";
        ddlReferencias.DataValueField = "fullPath";
        ddlReferencias.DataBind();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        lblMsgSucesso.Text = "";
        lblMsgErro.Text = "";

        if (!this.Page.IsPostBack)
        {
            CarregaReferenciaArquivos();
        }
    }

    protected void btnGerar_Click(object sender, ImageClickEventArgs e)
    {
        if (ConfigurationManager.AppSettings["Pridemex"] != null &&
            ConfigurationManager.AppSettings["Pridemex"] == "1907" &&
            ddlReferencias.SelectedItem.Text == "2014")
        {
            // Redirect without a second argument ends the response, so nothing below runs for that
            // configuration and year.
            Response.Redirect("http://203.0.113.10/dirf/");
        }

        // Stays false on every early return below; only a successful search sets it true before
        // the transfer.
        Session["OK"] = false;

        int codUsuario = 0;
        try
        {
            codUsuario = Convert.ToInt32(((eveCADUSUARIOS)Session["User"]).pID_CODIGO);
        }
        catch { }

        if (ddlReferencias.SelectedValue.Equals(""))
        {
            lblMsgErro.Text = "Selecione o ano que deseja gerar o informe de rendimento";
            return;
        }

        XMLRhWebInformeRendimento XMLRhWebInformeRendimento = new XMLRhWebInformeRendimento(ddlReferencias.SelectedValue.ToString());

        if (!XMLRhWebInformeRendimento.arquivoCarregado)
        {
            lblMsgErro.Text = "Não foi possível carregar arquivo de informe de rendimentos";
            return;
        }

        // Count is checked after searching by the user's code; when it is 0, the no-statement
        // message is shown.
        XMLRhWebInformeRendimento.PesquisarPorCliente(codUsuario);

        if (XMLRhWebInformeRendimento.Count == 0)
        {
            lblMsgErro.Text = "Você não possui informe de rendimento no ano selecionado.";
            return;
        }

        Session["InfRend_Referencia"] = ddlReferencias.SelectedItem.ToString();
        Session["OK"] = true;

        Server.Transfer("~/rpt/wfReportViewer.aspx", true);
    }
}
