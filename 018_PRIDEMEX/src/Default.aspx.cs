/*
 * Drives the login page. Each request issues a new image-validation code kept in Session["vldtn"],
 * and a postback first checks the typed text against the code from the previous request.
 * LoginButton_Click resets the session and requires the ADMIN record to exist. It then tries the
 * user table and, for unknown logins, falls back to payroll XML files, where a provisional
 * password registers a new user record. The result reaches the Login control through the
 * usuariologado field and Login1_Authenticate, and reaches later pages through session keys.
 * btnGravar_Click lets a session flagged with AlterarSenhaAdministrador replace the ADMIN
 * password.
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

using Pridemex.RHWeb;
using PRIDEMEX.General.Error;


public partial class Default : System.Web.UI.Page
{
    System.Globalization.CultureInfo ciBrasil = System.Globalization.CultureInfo.GetCultureInfo("pt-br");

	/// <summary>
	/// Every request builds a new page instance that starts this at false, so Login1_Authenticate
	/// reports true only when LoginButton_Click set it earlier in the same postback.
	/// </summary>
	private bool usuariologado = false;
    public string sdescBemVindo;
    public string sdescManuais;

    ImageHandler.wccIVal wcValidacao;
    private TextBox _TextImage;
    /// <summary>
    /// Set in Page_Load, which runs before control event handlers, so LoginButton_Click sees the
    /// result of checking the code issued on the previous request.
    /// </summary>
    private bool captchaValid;

    protected void Page_Load(object sender, EventArgs e)
    {
         // Looks the textbox up by its full unique ID inside the content and Login1 containers; if
         // that markup hierarchy changes the lookup returns null and the lines below throw.
         _TextImage = (TextBox)this.FindControl("ctl00$ConteudoSideBar$Login1$txtImagem");
         
         int sempresa = Convert.ToInt32(ConfigurationManager.AppSettings["Pridemex"]);
             wcValidacao = (ImageHandler.wccIVal)Login1.FindControl("wcValidation");
             if (IsPostBack)
             {
                 // Only the typed text is uppercased, so a match needs the stored code to be
                 // uppercase; an expired session with no stored code fails the check.
                 captchaValid = Session["vldtn"] != null && Session["vldtn"].ToString() == _TextImage.Text.ToUpper();
             }
             // A new code is issued on every request, including the postback just checked, so each
             // code serves one attempt; the box is emptied so the old text is not posted back.
             Session["vldtn"] = wcValidacao.New();
             _TextImage.Text = "";
        MontaTexto();
        Desc_BemVindo.Text = sdescBemVindo;

        //Desabilita alteração da senha do administrador do site
        uppAlterarSenha.Visible = false;

        // Once Forms authentication reports the user signed in, the login box is hidden, and the
        // admin password panel appears only if the login flagged it in session.
        if (this.Page.User.Identity.IsAuthenticated)
        {
            Login1.Visible = false;
            if (Session["AlterarSenhaAdministrador"] != null)
            {
                uppAlterarSenha.Visible = (bool)Session["AlterarSenhaAdministrador"];
            }
        }
    }
    
    /// <summary>
    /// Appends to sdescBemVindo instead of assigning it, so a second call on the same page instance
    /// would repeat the text; Page_Load calls it once.
    /// </summary>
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
    /// Raised by the Login control after the button's Click handler on the same postback; it only
    /// relays the result LoginButton_Click stored.
    /// </summary>
    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
		e.Authenticated = this.usuariologado;
	}

	protected void LoginButton_Click(object sender, ImageClickEventArgs e)
    {
        ErrorTrap erro = new ErrorTrap();
        // ErrTrap receives marker exceptions throughout this method, each labelled with page and
        // method, to record each stage of the attempt.
        erro.ErrTrap(new Exception("Login - Inicio"), "Defaulta.aspx - LoginButton_Click");


		asp.Event.eveCADUSUARIOS user = new asp.Event.eveCADUSUARIOS();
        clsXML xmluser = new clsXML();
        bool blnUsuarioInvalido = false;
        bool blnusuarioProvisoria = false;
        bool blnIsAdmin = false;
        this.usuariologado = false;
        string sMsgErro = "Senha incorreta ou login não encontrado.";
        string nomeUsuario = string.Empty;

        Login1.FailureText = "";

        // Session.Clear would also drop the code issued in Page_Load, so that code is saved and
        // restored. The other keys are then reset to logged-out defaults, which means a failed
        // attempt also logs out a previous user.
        object vldtn = Session["vldtn"];
        Session.Clear();
        Session["vldtn"] = vldtn;
        FormsAuthentication.SignOut();

        Session["bForcarAtualizacaoCadastro"] = false;
        Session["LoginMaster"] = false;
        Session["UsuarioLogado"] = string.Empty;
        Session["User"] = null;
        Session["InicioLogin"] = null;
        Session["HollerithDados"] = false;
        Session["AlterarSenhaAdministrador"] = false;

        // The image check comes before any database lookup, so a wrong code ends the attempt
        // without touching credentials.
        if (!captchaValid)
        {
            Login1.FailureText = "Informe corretamente o texto da imagem"; 

            _TextImage.Text="";
            _TextImage.Focus();
            return;
        }

        // The ADMIN record is searched with its login and the encrypted default password; when the
        // search reports _xNovoRegistro, which the code treats as not found, login is refused for
        // everyone.
        asp.Event.eveCADUSUARIOS clsAdmin = new asp.Event.eveCADUSUARIOS();
        clsAdmin.pDC_LOGIN = "ADMIN";
        clsAdmin.pDC_SENHA = classRHWEB.Funcoes.Encrypt.EncryptSenhaDB("ADMINRH");
        clsAdmin.fSearch("PES_LOGIN", true);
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
            // Finds the record by login alone; the password is checked separately by ValidaSenhaDB
            // below.
            user.fSearch("PES_LOGIN_NAO_VALIDA_SENHA", true);

            if (!user._xNovoRegistro)
            {
                // For ADMIN, a typed password other than the default that ConfirmarAcesso accepts
                // is swapped for the decrypted stored password before ValidaSenhaDB runs, and the
                // password-change flag is raised.
                if (user.pDC_LOGIN == "ADMIN" && senhaLogin.ToUpper() != "ADMINRH" && classRHWEB.Funcoes.Encrypt.ConfirmarAcesso(senhaLogin))
                {
                    senhaLogin = classRHWEB.Funcoes.Encrypt.DecryptSenhaBD(user.pDC_SENHA.Trim());
                    Session["AlterarSenhaAdministrador"] = true;
                }

                erro.ErrTrap(new Exception("Login - Usuário " + Login1.UserName + " já cadastrado na base de dados"), "Default.aspx - LoginButton_Click");
                          
                if (classRHWEB.Funcoes.Login.ValidaSenhaDB(user, senhaLogin))
                {
                    erro.ErrTrap(new Exception("Login - login realizado com sucesso!"), "Default.aspx - LoginButton_Click");

                    if (user.pDC_LOGIN == "ADMIN")
                    {
                        // An ADMIN record still holding the encrypted default password is offered
                        // the password-change panel on the next page load.
                        blnIsAdmin = true;

                        //Se a senha não foi alterada, possibilita alterar senha do administrador no site
                        if (user.pDC_SENHA.Trim() == classRHWEB.Funcoes.Encrypt.EncryptSenhaDB("ADMINRH"))
                        {
                            Session["AlterarSenhaAdministrador"] = true;
                        }
                    }

                    this.usuariologado = true;
                    // A provisional password marks the session for a forced profile update once
                    // the login is stored below.
                    if (classRHWEB.Funcoes.Login.ValidaSenhaUsuarioProvisoria(senhaLogin, user))
                        blnusuarioProvisoria = true; //O próprio sistema altera a senha do usuário para senha oficial.
                    else
                        blnusuarioProvisoria = false; //Usuário normal

                    nomeUsuario = user.pDC_NOMECOMPLETO;
                }
                else
                {
                    erro.ErrTrap(new Exception("Login - Usuário errou a senha"), "Default.aspx - LoginButton_Click");
                    this.Login1.FailureText = sMsgErro;
                }
            }
            else
            {
                erro.ErrTrap(new Exception("Login - Usuário " + Login1.UserName + " ainda não cadastrado na base de dados"), "Default.aspx - LoginButton_Click");
                blnUsuarioInvalido = true;
            }
        }
        catch
        {
            // An exception here leaves blnUsuarioInvalido false, so the XML fallback is skipped
            // and this message remains the failure text.
            this.Login1.FailureText = "Ocorreu algum problema ao fazer login. Tente novamente.";
        }

        //Procura usuário no XML
        if (blnUsuarioInvalido)
        {
            erro.ErrTrap(new Exception("Login - Procurando usuário no XML"), "Default.aspx - LoginButton_Click");

            try
            {
                erro.ErrTrap(new Exception("Login - buscando XML mais recente"), "Default.aspx - LoginButton_Click");
                // Search order: the most recent reference with argument true, then with false,
                // then older files for this login. Each step runs only if the previous one found
                // no match, and the first match found is used.
                classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerith xmlPesquisa = classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerithFiles.RetornaInstanciaXMLComReferenciaMaisRecente(true);
                erro.ErrTrap(new Exception("Login - XML mais recente :" + xmlPesquisa.Cliente), "Default.aspx - LoginButton_Click");
                xmlPesquisa.PesquisarPorClienteLogin(Login1.UserName);
                if (xmlPesquisa.Count() == 0)
                {
                	xmlPesquisa = classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerithFiles.RetornaInstanciaXMLComReferenciaMaisRecente(false);
                	xmlPesquisa.PesquisarPorClienteLogin(Login1.UserName);
	            }

                if (xmlPesquisa.Count() == 0)
                {
                    xmlPesquisa = classRHWEB.XML.XMLRhWebHollerith.XMLRhWebHollerithFiles.RetornaInstanciaXMLArquivosAnteriores(Login1.UserName);
                    xmlPesquisa.PesquisarPorClienteLogin(Login1.UserName);
                }

                if (xmlPesquisa.Count() > 0)
                {
                    classRHWEB.XML.XMLRhWebHollerith.Common.XMLHollerith xmlHollerith = xmlPesquisa.RecuperaHollerithPesquisa()[0];

                    erro.ErrTrap(new Exception("Login - validando senha provisoria do usuário " + xmlHollerith.funcionario.nome), "Default.aspx - LoginButton_Click");

                    // ValidaSenhaUsuarioProvisoria checks the typed password against the XML
                    // employee entry. On success a user record is built from that entry with the
                    // typed password trimmed and encrypted, and the attempt counts as provisional.
                    if (classRHWEB.Funcoes.Login.ValidaSenhaUsuarioProvisoria(senhaLogin, xmlHollerith.funcionario))
                    {
                        erro.ErrTrap(new Exception("Login - senha provisória inserida corretamente, cadastrando usuário na base de dados..."), "Default.aspx - LoginButton_Click");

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
                        erro.ErrTrap(new Exception("Login - sucesso no login!"), "Default.aspx - LoginButton_Click");
                    }
                    else
                    {
                        erro.ErrTrap(new Exception("Login - usuário errou a senha provisória"), "Default.aspx - LoginButton_Click");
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
            // Paths that set no specific message, such as an exception swallowed in the XML
            // search, fall back to the generic wrong-password text.
            if (this.Login1.FailureText == string.Empty)
            {
                this.Login1.FailureText = sMsgErro;
            }
        }
        // A fresh code after every completed attempt, so a retry needs the new image text; early
        // returns rely on the code Page_Load already issued.
        Session["vldtn"] = wcValidacao.New();
    }
    /// <summary>
    /// Acts only for an authenticated session whose AlterarSenhaAdministrador value is a true bool;
    /// the type check also covers a missing key. The fields are compared untrimmed but the trimmed
    /// value is stored. If no ADMIN record is found, nothing is saved and no message appears.
    /// </summary>
    protected void btnGravar_Click(object sender, ImageClickEventArgs e)
    {
        lblMsgErro.Visible = false;
        bool alterarSenhaAdministrador = Session["AlterarSenhaAdministrador"] is bool && (bool)Session["AlterarSenhaAdministrador"];
        if (this.Page.User.Identity.IsAuthenticated && alterarSenhaAdministrador)
        {     
            if (txtSenha.Text == txtConfirmaSenha.Text)
            {
                asp.Event.eveCADUSUARIOS user = new asp.Event.eveCADUSUARIOS();
                user.pDC_LOGIN = "ADMIN";
                user.fSearch("PES_LOGIN", true);
                if (!user._xNovoRegistro)
                {
                    user.pDC_SENHA = classRHWEB.Funcoes.Encrypt.EncryptSenhaDB(txtConfirmaSenha.Text.Trim());
                    user.fSave(false);

                    uppAlterarSenha.Visible = false;
                    // Clearing the flag keeps the panel hidden on later requests too, since
                    // Page_Load reads it.
                    Session["AlterarSenhaAdministrador"] = false;

                    MsgBox("Senha do administrador alterada com sucesso!");
                }
            }
            else
            {
                MsgBox("Nova senha deve ser confirmada!");
            }                     
        }
    }

    /// <summary>
    /// The text already carries its script tags, hence the final false. Registration uses the fixed
    /// key StartupAdmin, and ScriptManager ignores a second registration with the same type and key
    /// in one request, so only the first message shows.
    /// </summary>
    protected void MsgBox(string msg)
    {
        System.Text.StringBuilder scriptString = new System.Text.StringBuilder();
        scriptString.Append("<script language = \"javascript\">");
        scriptString.Append("alert('");
        scriptString.Append(msg.Replace("'", "''"));
        scriptString.Append("')");
        scriptString.Append("</script>");
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "StartupAdmin", scriptString.ToString(), false);
    }

}
