/*
 * Lists the payslip XML files found in App_Data in a drop-down, newest period first, and hands the
 * chosen one to the shared report viewer through session. Each file name carries an optional type,
 * AD or FE, then month and year. fsetArquivosHollerith reorders them to year-month so they sort by
 * date, builds a readable label for each file, and rebuilds the file name as the item value.
 * Page_Load fills the list only on the first request, and btnGerar_Click stores the selection
 * before Server.Transfer.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using System.Collections.Generic;
using System.IO;

using asp.Event;
using asp.Table;
using PRIDEMEX.General.Error;

public partial class PrincipalHollerith : System.Web.UI.Page
{
    #region Error trap
    /// <summary>
    /// Created with the page, so a missing PathErrorLog setting makes .ToString() throw before any
    /// handler runs.
    /// </summary>
    ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"].ToString());
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        dvMensagem.InnerText = "";

        if (!User.Identity.IsAuthenticated)
        {
            // Passing true ends the response, so anonymous users never reach the list code below.
            Response.Redirect("Default.aspx", true);
        }

        if (!IsPostBack)
        {
            Session["OK"] = false;
            Session["ArquivoHollerith"] = "";

            this.fsetArquivosHollerith();
        }
    }

    protected void fsetArquivosHollerith()
    {
        string vCompetencia = "";
        string vDescricao = "";
        string vStrArquivos = "";
        string vTipo = "";
        ArrayList vTemp = new ArrayList();

        try
        {
            string strMeses = "JANEIRO|FEVEREIRO|MARCO|ABRIL|MAIO|JUNHO|JULHO|AGOSTO|SETEMBRO|OUTUBRO|NOVEMBRO|DEZEMBRO|13º SALÁRIO|14º SALÁRIO";
            string[] meses = strMeses.Split('|');

            strMeses = "ADIANTAMENTO JANEIRO|ADIANTAMENTO FEVEREIRO|ADIANTAMENTO MARCO|ADIANTAMENTO ABRIL|ADIANTAMENTO MAIO|ADIANTAMENTO JUNHO|ADIANTAMENTO JULHO|ADIANTAMENTO AGOSTO|ADIANTAMENTO SETEMBRO|ADIANTAMENTO OUTUBRO|ADIANTAMENTO NOVEMBRO|ADIANTAMENTO DEZEMBRO|ADIANTAMENTO 13º SALÁRIO|ADIANTAMENTO 14º SALÁRIO";
            string[] mesesAD = strMeses.Split('|');

            strMeses = "FERIAS JANEIRO|FERIAS FEVEREIRO|FERIAS MARCO|FERIAS ABRIL|FERIAS MAIO|FERIAS JUNHO|FERIAS JULHO|FERIAS AGOSTO|FERIAS SETEMBRO|FERIAS OUTUBRO|FERIAS NOVEMBRO|FERIAS DEZEMBRO";
            string[] mesesFE = strMeses.Split('|');


            //inicializa parâmetros:
            evePARAMETROS eveParam = new evePARAMETROS();
            eveParam.fSearch("PES", true);
            int prmNumeroMesesExibicao = eveParam.pnr_qtd_meses.Value;

            //consulta nos arquivos existentes:
            DirectoryInfo f = new DirectoryInfo(HttpContext.Current.Request.MapPath("~/App_Data"));
            FileInfo[] fs = f.GetFiles("HOLLERITH*.xml");

            #region compete

            var e = fs.GetEnumerator();
            // With no matching files, fs.Length is 0, this array stays empty and every loop below
            // is skipped, leaving the drop-down with no items.
            string[] vRefTemp2 = new string[fs.Length];
            while (e.MoveNext())
            {
                vStrArquivos = vStrArquivos + ((FileInfo)e.Current).Name + "|";
            }

            if (vStrArquivos != "")
            {
                // Drops the trailing separator so Split yields exactly one entry per file.
                vStrArquivos = vStrArquivos.Substring(0, vStrArquivos.Length - 1);
                vRefTemp2 = vStrArquivos.Split('|');
            }

            for (int i = 0; i < vRefTemp2.Length; i++)
            {
                vCompetencia = System.IO.Path.GetFileNameWithoutExtension(vRefTemp2[i]).Replace("HOLLERITH", "");
                vTipo = vCompetencia.Substring(0, 2); ;

                // Rewrites the part after HOLLERITH into a sortable key: "AD012020" becomes
                // "202001AD", and a plain "012020" becomes "202001".
                vCompetencia = vCompetencia.Contains("AD") || vCompetencia.Contains("FE") ? vCompetencia.Substring(4, 4) + vCompetencia.Substring(2, 2) + vCompetencia.Substring(0, 2) : vCompetencia.Substring(2, 4) + vCompetencia.Substring(0, 2);

                vTemp.Add(vCompetencia);
            }


            List<string> vTemp2 = new List<string>(vRefTemp2.Length);
            for (int i = 0; i < vRefTemp2.Length; i++)
            {
                if (vRefTemp2[i].Contains("AD") || vRefTemp2[i].Contains("FE"))
                {
                    // Builds the same key with the HOLLERITH prefix from the full name.
                    // "HOLLERITHAD012020.xml" gives HOLLERITH + 2020 + 01 + AD, and
                    // "HOLLERITH012020.xml" gives HOLLERITH + 2020 + 01. The fixed offsets require
                    // exactly that layout.
                    vTemp2.Add(vRefTemp2[i].Substring(0, 9) + vRefTemp2[i].Substring(13, 4) + vRefTemp2[i].Substring(11, 2) + vRefTemp2[i].Substring(9, 2));
                }
                else
                {
                    vTemp2.Add(vRefTemp2[i].Substring(0, 9) + vRefTemp2[i].Substring(11, 4) + vRefTemp2[i].Substring(9, 2));
                }
            }

            // The two lists differ only by the shared HOLLERITH prefix. After the same descending
            // sort, position i names the same file in vTemp and vTemp2, and within one month the
            // order is FE, AD, then plain.
            vTemp2.Sort();
            vTemp2.Reverse();
            #endregion
            
            vTemp.Sort();
            vTemp.Reverse();

            this.drpComp.Items.Clear();
            for (int i = 0; i < vTemp.Count; i++)
            {
                vCompetencia = System.IO.Path.GetFileNameWithoutExtension(vTemp2[i]).Replace("HOLLERITH", "");
                // A plain key is six characters long, so only AD or FE keys yield a type from
                // characters 6 and 7.
                vTipo = vCompetencia.Length > 6 ? vCompetencia.Substring(6, 2) : "";

                if (vTipo == "AD")
                {
                    // The month digits index the label list, so 01 picks entry 0. The value
                    // rebuilds the file name without extension, e.g. HOLLERITHAD012020 labelled
                    // ADIANTAMENTO JANEIRO 2020.
                    vDescricao = string.Format("{0} {1}", mesesAD[Convert.ToInt32(vTemp[i].ToString().Substring(4, 2)) - 1], vTemp[i].ToString().Substring(0, 4));
                    ListItem item = new ListItem(vDescricao, string.Format("HOLLERITH{0}{1}{2}", vTipo, vTemp[i].ToString().Substring(4, 2), vTemp[i].ToString().Substring(0, 4)));
                    this.drpComp.Items.Add(item);
                }
                else if (vTipo == "FE")
                {
                    // mesesFE has 12 entries, so an FE month above 12 throws and is handled by the
                    // catch below, which shows the error message.
                    vDescricao = string.Format("{0} {1}", mesesFE[Convert.ToInt32(vTemp[i].ToString().Substring(4, 2)) - 1], vTemp[i].ToString().Substring(0, 4));
                    ListItem item = new ListItem(vDescricao, string.Format("HOLLERITH{0}{1}{2}", vTipo, vTemp[i].ToString().Substring(4, 2), vTemp[i].ToString().Substring(0, 4)));
                    this.drpComp.Items.Add(item);
                }
                else
                {
                    // For plain entries, "202001" gives JANEIRO 2020 and the value
                    // HOLLERITH012020. Months 13 and 14 map to the two extra salary labels.
                    vDescricao = string.Format("{0} {1}", meses[Convert.ToInt32(vTemp[i].ToString().Substring(4, 2).Replace("AD", "")) - 1], vTemp[i].ToString().Substring(0, 4));
                    ListItem item = new ListItem(vDescricao, string.Format("HOLLERITH{0}{1}", vTemp[i].ToString().Substring(4, 2), vTemp[i].ToString().Substring(0, 4)));
                    this.drpComp.Items.Add(item);
                }

            }

        }
        catch (Exception ex)
        {
            #region tratamento de erros
                ET.ErrTrap(ex, "fsetArquivosHollerith()");
                #endregion
            dvMensagem.InnerText = "Erro nos arquivos de Hollerith. Favor avisar o administrador do sistema.";
        }
    }

    protected void btnGerar_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // SelectedIndex is -1 when the list is empty, so nothing happens when no files were
            // found.
            if (drpComp.SelectedIndex >= 0)
            {
                this.fGerarHollerith();
            }


        }
        catch (Exception ex)
        {
            #region tratamento de erros
                ET.ErrTrap(ex, "fGerarHollerith()");
                #endregion
        }
        
    }

    public string getReferencia()
    {
        return drpComp.SelectedValue;

    }

    private void fGerarHollerith()
    {
        Session["OK"] = true;
        // The selected value is the file name without extension built in fsetArquivosHollerith.
        Session["ArquivoHollerith"] = drpComp.SelectedValue;

        // Passing true keeps the posted form data available to the viewer page.
        Server.Transfer("~/rpt/wfReportViewer.aspx", true);
        
    }
}
