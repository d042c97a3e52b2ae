/*
 * Validates an income-statement key typed with a CPF, issue date and issue time, using the same
 * scheme as the payslip check. The digits times the Pridemex multiplier must match the start of
 * the key, and the remaining characters go through clsFuncoes.DecryptChave. ValidarInformacoes
 * first rejects blank or short fields, then runs one of four identical blocks chosen by how many
 * digits the multiplier has. On a match it shows the record found for the CPF plus the decrypted
 * year, which must lie between 2000 and 2100.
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
    public partial class ValidaInforme : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            txtCPF.Attributes.Add("onkeypress", "fFormataCampoCPF(event, this, '" + txtDataEmissao.ClientID + "');");
            txtChaveValidacao.Attributes.Add("onkeypress", "onlyNumbersForDataTime();");

            txtDataEmissao.Attributes.Add("onkeypress", "fFormataCampoData(event, this, '" + txtHoraEmissao.ClientID + "');");
            txtHoraEmissao.Attributes.Add("onkeypress", "fFormataCampoHora(event, this, '" + txtHoraEmissao.ClientID + "');");

            // These panels are reset on every request, postbacks included, so each click starts
            // with all result panels hidden. If the multiplier matches no block below, they stay
            // hidden.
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
            // Verificacao campo em branco
            if ((string.IsNullOrEmpty(txtCPF.Text)) || (string.IsNullOrEmpty(txtDataEmissao.Text)) || (string.IsNullOrEmpty(txtHoraEmissao.Text)))
            {
                // The key box is not tested here. An empty key has length 0 and is rejected by the
                // length check below.
                lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                dvMensagem.Visible = false;
                dvDataConsulta.Visible = false;
                dvStatusValidacao.Visible = true;

                return;
            }


            // Verificacao campo com valor incompleto 
            if ((txtDataEmissao.Text.Length < 10) || (txtHoraEmissao.Text.Length < 8) || (txtChaveValidacao.Text.Length < 25))
            {
                // The minimum lengths match the masks: 10 for DD/MM/AAAA, 8 for HH:MM:SS, and 25
                // for the key. The key must also be at least as long as the computed value for the
                // Substring calls below.
                lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                dvMensagem.Visible = false;
                dvDataConsulta.Visible = false;
                dvStatusValidacao.Visible = true;

                return;
            }

            
            // A missing setting converts to 0, whose single digit selects the first block. A
            // non-numeric setting makes Convert.ToInt32 throw.
            int multiplicador = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Pridemex"]);
            //verifica década:
            if (multiplicador.ToString().Length == 1)
            {
                // Example with a multiplier of 3, CPF 123.456.789-01, date 01/02/2020 and time
                // 10:20:30: 12345678901*3 = 37037036703 and 1022020102030*3 = 3066060306090. These
                // sum to 3103097342793, so the key's first 13 characters must read 3103097342793.
                string valorCPFDataHora = Convert.ToString(Convert.ToDecimal(txtCPF.Text.Replace(".", "").Replace("-", "")) * multiplicador + (Convert.ToDecimal(txtDataEmissao.Text.Replace("/", "") + txtHoraEmissao.Text.Replace(":", "")) * multiplicador));
                // The typed key after those characters is decrypted and appended, so
                // chaveEncriptada begins with the computed value and the comparison below tests
                // only the typed prefix.
                string chaveEncriptada = valorCPFDataHora + clsFuncoes.DecryptChave(txtChaveValidacao.Text.Substring(valorCPFDataHora.Length));


                eveCADUSUARIOS evCliente = new eveCADUSUARIOS();
                // The dot and dash are stripped, so the lookup and the key computation both use
                // the bare digits.
                evCliente.pDC_CPF = txtCPF.Text.Replace(".", "").Replace("-", "");
                // The lookup runs before the comparison, so it happens whether or not the key
                // matches. Its CPF and full name are shown only on success.
                evCliente.fSearch("PES_POR_CPF", true);

                // Compares only as many characters as the computed value has. Later characters
                // come from decryption and are checked only through the year test below.
                if (chaveEncriptada.Substring(0, valorCPFDataHora.Length) != txtChaveValidacao.Text.Substring(0, valorCPFDataHora.Length))
                {
                    lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                    dvMensagem.Visible = false;
                    dvDataConsulta.Visible = false;
                    dvStatusValidacao.Visible = true;
                }
                else
                {
                    lblStatusValidacao.Text = "Os dados informados são válidos para o Informe de Rendimentos abaixo: ";
                    lblCPF.Text = evCliente.pDC_CPF;
                    lblNome.Text = evCliente.pDC_NOMECOMPLETO;
                    // Records when the check succeeded, in the server's local time and culture
                    // format.
                    lblDataConsulta.Text = DateTime.Now.ToString();
                    // Skips the first two decrypted characters and takes the next four, the year:
                    // decrypted "012020..." gives 2020.
                    lblMesRef.Text = chaveEncriptada.Substring(valorCPFDataHora.Length + 2, 4);


                    dvMensagem.Visible = true;
                    dvDataConsulta.Visible = true;
                    dvStatusValidacao.Visible = true;
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Blue;

                    // Confere se ano está correto
                    if ((Convert.ToInt32(lblMesRef.Text) < 2000) || (Convert.ToInt32(lblMesRef.Text) > 2100))
                    {
                        // Reached when the decrypted year is below 2000 or above 2100. The success
                        // details are cleared and the status turns red, while dvStatusValidacao
                        // stays visible. Convert.ToInt32 throws before this if the four characters
                        // are not digits.
                        lblStatusValidacao.Text = "Ocorreu falha ao validar o documento.";
                        lblCPF.Text = "";
                        lblNome.Text = "";
                        lblDataConsulta.Text = "";
                        lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                        dvMensagem.Visible = false;
                        dvDataConsulta.Visible = false;
                    }
                }
            }





            //verifica vintena:
            if (multiplicador.ToString().Length == 2)
            {
                // This block repeats the one-digit block's computation for a two-digit multiplier
                // such as 12. A larger multiplier gives a larger product and so usually a longer
                // prefix that the key must begin with.
                string valorCPFDataHora = Convert.ToString(Convert.ToDecimal(txtCPF.Text.Replace(".", "").Replace("-", "")) * multiplicador + (Convert.ToDecimal(txtDataEmissao.Text.Replace("/", "") + txtHoraEmissao.Text.Replace(":", "")) * multiplicador));
                string chaveEncriptada = valorCPFDataHora + clsFuncoes.DecryptChave(txtChaveValidacao.Text.Substring(valorCPFDataHora.Length));


                eveCADUSUARIOS evCliente = new eveCADUSUARIOS();
                evCliente.pDC_CPF = txtCPF.Text.Replace(".", "").Replace("-", "");
                evCliente.fSearch("PES_POR_CPF", true);

                // On a mismatch, the record found above is not used and the generic invalid
                // message is shown.
                if (chaveEncriptada.Substring(0, valorCPFDataHora.Length) != txtChaveValidacao.Text.Substring(0, valorCPFDataHora.Length))
                {
                    lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                    dvMensagem.Visible = false;
                    dvDataConsulta.Visible = false;
                    dvStatusValidacao.Visible = true;
                }
                else
                {
                    lblStatusValidacao.Text = "Os dados informados são válidos para o Informe de Rendimentos abaixo: ";
                    lblCPF.Text = evCliente.pDC_CPF;
                    lblNome.Text = evCliente.pDC_NOMECOMPLETO;
                    lblDataConsulta.Text = DateTime.Now.ToString();
                    // The year offset is counted from the end of the computed prefix, whose length
                    // depends on the multiplier, so the year's position in the key moves with it.
                    lblMesRef.Text = chaveEncriptada.Substring(valorCPFDataHora.Length + 2, 4);


                    dvMensagem.Visible = true;
                    dvDataConsulta.Visible = true;
                    dvStatusValidacao.Visible = true;
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Blue;

                    // Confere se ano está correto
                    if ((Convert.ToInt32(lblMesRef.Text) < 2000) || (Convert.ToInt32(lblMesRef.Text) > 2100))
                    {
                        lblStatusValidacao.Text = "Ocorreu falha ao validar o documento.";
                        lblCPF.Text = "";
                        lblNome.Text = "";
                        lblDataConsulta.Text = "";
                        lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                        dvMensagem.Visible = false;
                        dvDataConsulta.Visible = false;

                        // Ends the method. No later block could run anyway, since the multiplier
                        // has only one digit count.
                        return;
                    }
                }
            }


            //verifica trintena:
            if (multiplicador.ToString().Length == 3)
            {
                // Multipliers from 100 to 999 take this block; its steps match the blocks above.
                string valorCPFDataHora = Convert.ToString(Convert.ToDecimal(txtCPF.Text.Replace(".", "").Replace("-", "")) * multiplicador + (Convert.ToDecimal(txtDataEmissao.Text.Replace("/", "") + txtHoraEmissao.Text.Replace(":", "")) * multiplicador));
                string chaveEncriptada = valorCPFDataHora + clsFuncoes.DecryptChave(txtChaveValidacao.Text.Substring(valorCPFDataHora.Length));


                eveCADUSUARIOS evCliente = new eveCADUSUARIOS();
                evCliente.pDC_CPF = txtCPF.Text.Replace(".", "").Replace("-", "");
                evCliente.fSearch("PES_POR_CPF", true);

                if (chaveEncriptada.Substring(0, valorCPFDataHora.Length) != txtChaveValidacao.Text.Substring(0, valorCPFDataHora.Length))
                {
                    lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                    dvMensagem.Visible = false;
                    dvDataConsulta.Visible = false;
                    dvStatusValidacao.Visible = true;
                }
                else
                {
                    lblStatusValidacao.Text = "Os dados informados são válidos para o Informe de Rendimentos abaixo: ";
                    lblCPF.Text = evCliente.pDC_CPF;
                    lblNome.Text = evCliente.pDC_NOMECOMPLETO;
                    lblDataConsulta.Text = DateTime.Now.ToString();
                    lblMesRef.Text = chaveEncriptada.Substring(valorCPFDataHora.Length + 2, 4);


                    dvMensagem.Visible = true;
                    dvDataConsulta.Visible = true;
                    dvStatusValidacao.Visible = true;
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Blue;

                    // Confere se ano está correto
                    if ((Convert.ToInt32(lblMesRef.Text) < 2000) || (Convert.ToInt32(lblMesRef.Text) > 2100))
                    {
                        lblStatusValidacao.Text = "Ocorreu falha ao validar o documento.";
                        lblCPF.Text = "";
                        lblNome.Text = "";
                        lblDataConsulta.Text = "";
                        lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                        dvMensagem.Visible = false;
                        dvDataConsulta.Visible = false;

                        return;
                    }
                }
            }


            //verifica quarentena:
            if (multiplicador.ToString().Length == 4)
            {
                // Multipliers from 1000 to 9999 take this last block. Five or more digits match no
                // block, so the method ends with every result panel still hidden.
                string valorCPFDataHora = Convert.ToString(Convert.ToDecimal(txtCPF.Text.Replace(".", "").Replace("-", "")) * multiplicador + (Convert.ToDecimal(txtDataEmissao.Text.Replace("/", "") + txtHoraEmissao.Text.Replace(":", "")) * multiplicador));
                string chaveEncriptada = valorCPFDataHora + clsFuncoes.DecryptChave(txtChaveValidacao.Text.Substring(valorCPFDataHora.Length));


                eveCADUSUARIOS evCliente = new eveCADUSUARIOS();
                evCliente.pDC_CPF = txtCPF.Text.Replace(".", "").Replace("-", "");
                evCliente.fSearch("PES_POR_CPF", true);

                if (chaveEncriptada.Substring(0, valorCPFDataHora.Length) != txtChaveValidacao.Text.Substring(0, valorCPFDataHora.Length))
                {
                    lblStatusValidacao.Text = "Os Dados informados não correspondem a um Informe de Rendimentos Válido.";
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                    dvMensagem.Visible = false;
                    dvDataConsulta.Visible = false;
                    dvStatusValidacao.Visible = true;
                }
                else
                {
                    lblStatusValidacao.Text = "Os dados informados são válidos para o Informe de Rendimentos abaixo: ";
                    lblCPF.Text = evCliente.pDC_CPF;
                    lblNome.Text = evCliente.pDC_NOMECOMPLETO;
                    lblDataConsulta.Text = DateTime.Now.ToString();
                    lblMesRef.Text = chaveEncriptada.Substring(valorCPFDataHora.Length + 2, 4);


                    dvMensagem.Visible = true;
                    dvDataConsulta.Visible = true;
                    dvStatusValidacao.Visible = true;
                    lblStatusValidacao.ForeColor = System.Drawing.Color.Blue;

                    // Confere se ano está correto
                    if ((Convert.ToInt32(lblMesRef.Text) < 2000) || (Convert.ToInt32(lblMesRef.Text) > 2100))
                    {
                        lblStatusValidacao.Text = "Ocorreu falha ao validar o documento.";
                        lblCPF.Text = "";
                        lblNome.Text = "";
                        lblDataConsulta.Text = "";
                        lblStatusValidacao.ForeColor = System.Drawing.Color.Red;
                        dvMensagem.Visible = false;
                        dvDataConsulta.Visible = false;

                        return;
                    }
                }
            }
        }
    }
}
