/*
 * A second login page with the flow of Default but without image validation, trace logging or the
 * admin password change. It resets the session, requires an ADMIN record, looks the login up in
 * the user table and, for unknown logins, checks a provisional password against the most recent
 * payroll XML set and registers the user. The result travels through the usuariologado field to
 * Login1_Authenticate and through session keys, and success sends the user to Default.aspx.
 * Page_Load sends any installation whose Pridemex setting is not 244 to Default.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

public partial class Default2 : System.Web.UI.Page
{
    System.Globalization.CultureInfo ciBrasil = System.Globalization.CultureInfo.GetCultureInfo("pt-br");
    string strValidation = "";

    private bool usuariologado = false;
    public string sdescBemVindo;
    public string sdescManuais;

    ImageHandler.wccIVal wcValidacao;
    private TextBox _TextImage;
    
    protected void Page_Load(object sender, EventArgs e)
    {

        int sempresa = Convert.ToInt32(ConfigurationManager.AppSettings["Pridemex"]);
        // Convert.ToInt32 throws on a non-numeric setting and gives 0 for a missing one, which
        // also redirects. Passing false lets the request continue, so the rest of Page_Load still
        // runs before the redirect response goes out.
        if (sempresa != 244)
        {
            Response.Redirect("Default.aspx", false);
        }

        MontaTexto();
        Desc_BemVindo.Text = sdescBemVindo;

        // Hides the login box once Forms authentication reports the user signed in.
        if (this.Page.User.Identity.IsAuthenticated)
        {
            Login1.Visible = false;
        }
    }
    
    protected void MontaTexto()
    {
        sdescBemVindo += "Esse site foi desenvolvido para que servidores possam emitir/imprimir";
        sdescBemVindo += " através da internet seu Holerite Mensal e Informes de Rendimentos,";
        sdescBemVindo += " fornecidos pela folha de pagamento. ";

        sdescManuais = "Nos links abaixo, o servidor encontra os manuais para emitir ";
        sdescManuais += "e/ou imprimir pela Internet o seu Holerite ";
        sdescManuais += "Mensal e também os informes de Rendimentos";

    }

    /// <summary>
    /// Relays the flag set by LoginButton_Click earlier in the same postback; a new page instance
    /// starts it at false.
    /// </summary>
    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
        e.Authenticated = this.usuariologado;
    }

    protected void LoginButton_Click(object sender, ImageClickEventArgs e)
    {
        asp.Event.eveCADUSUARIOS user = new asp.Event.eveCADUSUARIOS();
        clsXML xmluser = new clsXML();
        bool blnUsuarioInvalido = false;
        bool blnusuarioProvisoria = false;
        bool blnIsAdmin = false;
        this.usuariologado = false;
        string sMsgErro = "Senha incorreta ou login não encontrado.";
        string nomeUsuario = string.Empty;

        Login1.FailureText = "";

        // Everything is cleared and reset to logged-out defaults before any check, so even a
        // failed attempt ends a previous login.
        Session.Clear();
        FormsAuthentication.SignOut();

        Session["bForcarAtualizacaoCadastro"] = false;
        Session["LoginMaster"] = false;
        Session["UsuarioLogado"] = string.Empty;
        Session["User"] = null;
        Session["InicioLogin"] = null;
        Session["HollerithDados"] = false;

        
        asp.Event.eveCADUSUARIOS clsAdmin = new asp.Event.eveCADUSUARIOS();
        clsAdmin.pDC_LOGIN = "ADMIN";
        // Only the existence of the ADMIN login is checked here, not its password; a missing
        // record blocks every login.
        clsAdmin.fSearch("PES_LOGIN_NAO_VALIDA_SENHA", true);
        if (clsAdmin._xNovoRegistro)
        {
            this.Login1.FailureText = "Não foi possível fazer login no sistema.<br/>Usuário de Administração do site não foi cadastrado.<br/>Entre em contato com suporte técnico do sistema";
            return;
        }

        string senhaLogin = this.Login1.Password;

        try
        {
            //Consulta usuário na tabela do Eloqui
            user.pDC_LOGIN = this.Login1.UserName;
            user.fSearch("PES_LOGIN_NAO_VALIDA_SENHA", true);
            if (!user._xNovoRegistro)
            {
                // When ConfirmarAcesso accepts the typed text for ADMIN, it is replaced by the
                // fixed default admin password before ValidaSenhaDB runs.
                if (user.pDC_LOGIN == "ADMIN" && classRHWEB.Funcoes.Encrypt.ConfirmarAcesso(senhaLogin))
                {
                    senhaLogin = "ADMINRH";
                }
                if (classRHWEB.Funcoes.Login.ValidaSenhaDB(user, senhaLogin))
                {
                    if (user.pDC_LOGIN == "ADMIN")
                    {
                        blnIsAdmin = true;
                    }
                    this.usuariologado = true;
                    // A provisional password marks the session for a forced profile update once
                    // the login is stored.
                    if (classRHWEB.Funcoes.Login.ValidaSenhaUsuarioProvisoria(senhaLogin, user))
                        blnusuarioProvisoria = true; //O próprio sistema altera a senha do usuário para senha oficial.
                    else
                        blnusuarioProvisoria = false; //Usuário normal

                    nomeUsuario = user.pDC_NOMECOMPLETO;
                }
                else
                {
                    this.Login1.FailureText = sMsgErro;
                }
            }
            else
            {
                blnUsuarioInvalido = true;
            }
        }
        catch
        {
            // An exception leaves blnUsuarioInvalido false, so the XML fallback is skipped and
            // this message stays.
            this.Login1.FailureText = "Ocorreu algum problema ao fazer login. Tente novamente.";
        }

        //Procura usuário no XML
        if (blnUsuarioInvalido)
        {
            try
            {
                //Busca entre arquivos atualizados
                classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerith xmlPesquisa = classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerithFiles.RetornaInstanciaXMLComReferenciaMaisRecente(true);
                // Unlike Default, only the most recent file set is searched; a login absent from
                // it fails with the not-found message.
                xmlPesquisa.PesquisarPorClienteLogin(Login1.UserName);
                if (xmlPesquisa.Count() > 0)
                {
                    classRHWEB.XML.XMLRhWebHollerith.Common.XMLHollerith xmlHollerith = xmlPesquisa.RecuperaHollerithPesquisa()[0];

                    // On a valid provisional password a user record is built from the XML employee
                    // entry, with the typed password trimmed and encrypted, and the attempt counts
                    // as provisional.
                    if (classRHWEB.Funcoes.Login.ValidaSenhaUsuarioProvisoria(senhaLogin, xmlHollerith.funcionario))
                    {
                        //Cadastra usuário na base de dados
                        user = new asp.Event.eveCADUSUARIOS();

                        user.pDC_CPF = xmlHollerith.funcionario.cpf;
                        user.pDC_SENHA = classRHWEB.Funcoes.Encrypt.EncryptSenhaDB(senhaLogin.Trim());
                        user.pDC_LOGIN = Login1.UserName.Trim();
                        user.pID_CODIGO = xmlHollerith.funcionario.codigo.ToString();
                        user.pDT_DATANASC = xmlHollerith.funcionario.datanasc;
                        user.pDC_NOMECOMPLETO = xmlHollerith.funcionario.nome;
                        user.fSave(false);

                        this.usuariologado = true;
                        blnusuarioProvisoria = true;
                        nomeUsuario = xmlHollerith.funcionario.nome;

                        if (user.pDC_LOGIN == "ADMIN")
                        {
                            blnIsAdmin = true;
                        }
                    }
                    else
                    {
                        this.Login1.FailureText = "Senha inválida.";
                    }
                }
                else
                {
                    this.Login1.FailureText = "Usuário não encontrado no arquivo XML.";
                }
            }
            catch
            {
            }
        }

        // Only a successful path stores the user object and start time; LoginMaster records
        // whether the account is ADMIN.
        if (this.usuariologado)
        {
            this.Session["User"] = user;
            this.Session["InicioLogin"] = DateTime.Now;
            this.Session["LoginMaster"] = blnIsAdmin;

            if (blnusuarioProvisoria)
                this.Session["bForcarAtualizacaoCadastro"] = true;
            
            Login1.DestinationPageUrl = "Default.aspx";
        }
        else
        {
            // Paths that set no specific message, including an exception swallowed in the XML
            // search, fall back to the generic text.
            if (this.Login1.FailureText == string.Empty)
            {
                this.Login1.FailureText = sMsgErro;
            }
        }
    }
}
