/*
 * Checks a payslip validation key typed by a user against the employee number, issue date and
 * issue time. The digits of those fields are combined with the multiplier from the Pridemex app
 * setting to rebuild the start of the key. The rest of the key goes through
 * clsFuncoes.DecryptChave, and its output supplies the reference month, year and amount. Page_Load
 * hides the three result panels on every request, and ValidarInformacoes shows them again
 * according to the outcome.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;

using asp.Event;
using asp.Table;

namespace PRIDEMEX.RH.asp
{
    public partial class ValidaHollerith : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            txtMatricula.Attributes.Add("onkeypress", "onlyNumbersForDataTime();");
            txtChaveValidacao.Attributes.Add("onkeypress", "onlyNumbersForDataTime();");

            txtDataEmissao.Attributes.Add("onkeypress", "fFormataCampoData(event, this, '"+ txtHoraEmissao.ClientID +"');");
            txtHoraEmissao.Attributes.Add("onkeypress", "fFormataCampoHora(event, this, '" + txtHoraEmissao.ClientID + "');");

            dvMensagem.Visible = false;
            dvDataConsulta.Visible = false;
            dvStatusValidacao.Visible = false;
            
        }

        protected void btnValidar_Click(object sender, ImageClickEventArgs e)
        {
            ValidarInformacoes();
        }

        public void ValidarInformacoes()
        {   
            // Every check below runs even after one fails. Each one overwrites the label, so the
            // message shown is that of the last failing check.
            bool erros = false;

            if (string.IsNullOrEmpty(txtHoraEmissao.Text))
            {
                lblStatusValidacao.Text = "A hora de emissão devem ser informada.";
                erros = true;
               
            }
            if (string.IsNullOrEmpty(txtDataEmissao.Text))
            {
                lblStatusValidacao.Text = "A data de emissão devem ser informada.";
                erros = true;
                
            }
            if (string.IsNullOrEmpty(txtMatricula.Text))
            {
                lblStatusValidacao.Text = "A matrícula devem ser informada.";
                erros = true;
            }
            if (txtChaveValidacao.Text.Length < 25)
            {
                lblStatusValidacao.Text = "Chave de validação inválida";
                erros = true;
            }

            // Only the digit count is checked: "10:20:30" becomes "102030", which has six
            // characters.
            if (txtHoraEmissao.Text.Replace(":","").Length != 6)
            {
                lblStatusValidacao.Text = "A hora de emissão deve ter o formato \"HH:MM:SS\"";
                erros = true;
            }

            if (txtDataEmissao.Text.Replace("/", "").Length != 8)
            {
                lblStatusValidacao.Text = "Data emissão deve ter o formato \"DD/MM/AAAA\"";
                erros = true;
            }

            if (erros)
            {
                lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                dvMensagem.Visible = false;
                dvDataConsulta.Visible = false;
                dvStatusValidacao.Visible = true;
                return;
            }


            string vMatricula = string.Empty;
           

            vMatricula = txtMatricula.Text;

            int multiplicador = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Pridemex"]);
            // Example with a multiplier of 3, employee 123, date 01/02/2020 and time 10:20:30. The
            // joined digits 01022020102030 become 1022020102030 as a decimal, so the value is
            // 123*3 + 1022020102030*3 = 3066060306459, which has thirteen characters.
            // Convert.ToDecimal throws if any of these fields holds non-digits.
            string valorMatriculaDataHora = Convert.ToString(Convert.ToDecimal(vMatricula) * multiplicador + (Convert.ToDecimal(txtDataEmissao.Text.Replace("/", "") + txtHoraEmissao.Text.Replace(":", "")) * multiplicador));
            // The typed key after that many characters is decrypted and appended to the computed
            // value, so chaveEncriptada always starts with valorMatriculaDataHora.
            string chaveEncriptada = valorMatriculaDataHora + clsFuncoes.DecryptChave(txtChaveValidacao.Text.Substring(valorMatriculaDataHora.Length));


            eveCADUSUARIOS evCliente = new eveCADUSUARIOS();
            evCliente.pID_CODIGO = vMatricula;
            evCliente.fSearch("PES", true);


            // Because chaveEncriptada starts with the computed value, this tests whether the typed
            // key begins with the value rebuilt from employee, date and time.
            if (chaveEncriptada.Substring(0,valorMatriculaDataHora.Length) != txtChaveValidacao.Text.Substring(0,valorMatriculaDataHora.Length))
            {
                lblStatusValidacao.Text = "Os Dados informados não correspondem a um Holerite Válido";
                lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                dvMensagem.Visible = false;
                dvDataConsulta.Visible = false;
                dvStatusValidacao.Visible = true;
                return;
            }
            else
            {

                lblStatusValidacao.Text = "Os dados informados são válidos para o holerite abaixo: ";
                // The CPF is parsed as a number and given dots and a dash. The zero placeholders
                // restore leading zeros, so 1234567890 becomes 012.345.678-90. decimal.Parse
                // throws if the record's CPF is not numeric.
                lblCPF.Text = String.Format("{0:000\\.000\\.000\\-00}", decimal.Parse(evCliente.pDC_CPF));
                lblNome.Text = evCliente.pDC_NOMECOMPLETO;


               

                lblDataConsulta.Text = DateTime.Now.ToString();


                decimal vValor = 0;
                // The decrypted part holds the month (2 characters), then the year (4), then the
                // amount in cents. If the amount is not numeric, TryParse leaves 0. For example,
                // decrypted "012020123456" gives reference 01/2020 and 123456/100 = 1234.56, shown
                // with two decimals.
                decimal.TryParse(chaveEncriptada.Substring(valorMatriculaDataHora.Length + 6),  out vValor);
                lblValor.Text = (vValor / 100).ToString("N2");
                lblMesRef.Text = chaveEncriptada.Substring(valorMatriculaDataHora.Length, 2) + "/" +
                                 chaveEncriptada.Substring(valorMatriculaDataHora.Length + 2, 4);


                dvMensagem.Visible = true;
                dvDataConsulta.Visible = true;
                dvStatusValidacao.Visible = true;
                lblStatusValidacao.ForeColor = System.Drawing.Color.Blue;
            }
        }
    }
}
