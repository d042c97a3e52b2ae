/*
 * Serves a user-registration page that runs in one of two modes, chosen again on every request in
 * Page_Load. Ordinary users, and users flagged as needing to update their record, can edit only
 * the user held in the session. Master users pick any user from a drop-down, can delete that user
 * and can generate an hourly token. Page fields do not survive between requests, so each postback
 * rebuilds _selectedUsuario from the text boxes before a click handler runs. The handlers then
 * look the record up again by code to choose between insert and update. fPreencherFormComUsuario
 * fills the form and locks the password and e-mail boxes according to who is editing whom.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security;
using System.Security.Authentication;
using System.Security.Permissions;
using classRHWEB.ExceptionRhWeb;
using classRHWEB.Funcoes;
using System.Globalization;
using asp.Table;
using asp.Event;
using PRIDEMEX.General.Error;
using System.Web.Security;

public partial class Cadastro_cadastrousuario : System.Web.UI.Page
{
    /// <summary>
    /// pt-BR culture, used only to format the birth date as dd/MM/yyyy when the form is filled.
    /// </summary>
    private CultureInfo _ciBrasil = CultureInfo.GetCultureInfo("pt-br");
    ErrorTrap ET = new ErrorTrap(ConfigurationManager.AppSettings["PathErrorLog"].ToString());
    private clsXML classexml = clsXML.getInstance();
    /// <summary>
    /// Record being edited. Page_Load resets it on every request, and on postback fGetEditedUsuario
    /// overwrites it from the form.
    /// </summary>
    private eveCADUSUARIOS _selectedUsuario;
    private int _RequestUsuarioId;
    
    #region PageLoad

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no session user, the session and forms ticket are dropped and Response.Redirect
        // ends the response, so the code below does not run.
        if (Session["user"] == null)
        {
            Session.Clear();
            FormsAuthentication.SignOut();
            Response.Redirect("../default.aspx");
        }

        lblMsgErro.Text = "";
        lblMsgSucesso.Text = "";

        // Usuario comum no cadastro:
        if (classRHWEB.Funcoes.Login.IsUsuarioLogadoMaster() == false || classRHWEB.Funcoes.Login.IsUsuarioLogadoPrecisaAtualizarCadastro() == true)
        {
            // Non-master users, and anyone still forced to update their record (even a master),
            // get no user picker, token panel or delete button, and they edit the user stored in
            // the session.
            tbComboUsuarios.Visible = false;
            pnlToken.Visible = false;
            btnDelete.Visible = false;
            
            _selectedUsuario = (eveCADUSUARIOS)Session["User"];
            _RequestUsuarioId = Convert.ToInt32(_selectedUsuario.pID_CODIGO);
            
        }
        else //  ADMIN ou algum usuario master
        {
            tbComboUsuarios.Visible = true;
            pnlToken.Visible = true;
            btnDelete.Visible = true;
          
            // Masters start from an empty record. The drop-down is filled only on the first load;
            // on postback the items and selection kept in view state stay as they are.
            _selectedUsuario = new eveCADUSUARIOS();
            fSetUsuarios(false);
            
        }
    
        // On postback the typed values are read back first, because btnSalvar_Click and fSave work
        // from _selectedUsuario.
        if (this.Page.IsPostBack)
        {
            fGetEditedUsuario();
        }
        else // primeiro load
        {
            // On the first load an existing record is shown. A record flagged as new clears the
            // form and disables the e-mail and password boxes.
            if (_selectedUsuario._xNovoRegistro == false)
            {
                fPreencherFormComUsuario(_selectedUsuario);
            }
            else
            {
                this.LimparCadastro(false);
            }
        }
    }

    private void fGetEditedUsuario()
    {
        if (_selectedUsuario == null)
        {
            _selectedUsuario = new eveCADUSUARIOS();
        }

        _selectedUsuario.pID_CODIGO = txtCodigo.Text;
        _selectedUsuario.pDC_CPF = txtCPF.Text;

        DateTime dtNasc;
        // Parsed with the thread's current culture. Empty or unparsable text stores null instead
        // of throwing.
        if (DateTime.TryParse(txtDtNasc.Text, out dtNasc))
        {
            _selectedUsuario.pDT_DATANASC = dtNasc;
        }
        else
        {
            _selectedUsuario.pDT_DATANASC = null;
        }

        _selectedUsuario.pDC_EMAIL = txtEmail.Text;
        _selectedUsuario.pDC_LOGIN = txtLogin.Text;
        _selectedUsuario.pDC_NOMECOMPLETO = txtNome.Text;
        // The trimmed password box is encrypted on every postback, so _selectedUsuario holds the
        // encrypted form rather than the typed text.
        _selectedUsuario.pDC_SENHA = Encrypt.EncryptSenhaDB(txtSenha.Text.Trim());
    }

    /// <summary>
    /// Blanks every field. Unlike fLimpar, it also disables the e-mail, password and confirmation
    /// boxes and gives them the read-only style; the edit table is hidden only when
    /// EsconderTabelaEdicao is true.
    /// </summary>
    private void LimparCadastro(bool EsconderTabelaEdicao)
    {
        txtCodigo.Text = "";
        txtNome.Text = "";
        txtLogin.Text = "";
        txtDtNasc.Text = "";
        txtCPF.Text = "";
        txtEmail.CssClass = "TextBoxReadOnly";
        txtEmail.Enabled = false;
        txtEmail.Text = "";
        txtSenha.CssClass = "TextBoxReadOnly";
        txtSenha.Enabled = false;
        txtSenha.Text = "";
        
        txtConfirmaSenha.CssClass = "TextBoxReadOnly";
        txtConfirmaSenha.Enabled = false;
        txtConfirmaSenha.Text = "";

        if (EsconderTabelaEdicao == true)
        {
            tbEdicaoUsuario.Visible = false;
        }
    }

    /// <summary>
    /// Rebuilds the user drop-down from the CON search only on the first load, unless
    /// ignorarPostback forces it. fDelete forces it so a deleted login disappears from the list.
    /// </summary>
    protected void fSetUsuarios(bool ignorarPostback)
    {   
        if (!this.Page.IsPostBack || ignorarPostback)
        {
            drpUsuarios.Items.Clear();
            eveCADUSUARIOS eveUsuario = new eveCADUSUARIOS();
            ArrayList arrUsuario = (ArrayList)eveUsuario.fSearch("CON");

            drpUsuarios.DataTextField = "Text";
            drpUsuarios.DataValueField = "Value";

            // The blank first entry with value -1 is the no-selection marker that btnOK_Click and
            // btnToken_Click test for.
            drpUsuarios.Items.Add(new ListItem("", "-1"));
            drpUsuarios.SelectedIndex = 0;

            clsCADUSUARIOS objCadUsuario;
            foreach (Object usuario in arrUsuario)
            {
                objCadUsuario = (clsCADUSUARIOS)usuario;
                // Item text is the login and the value is the code; btnOK_Click looks users up by
                // the text.
                drpUsuarios.Items.Add(new ListItem(objCadUsuario.pDC_LOGIN.ToString(), objCadUsuario.pID_CODIGO.ToString()));
            }
        }
    }

    /// <summary>
    /// Copies the record into the text boxes and sets edit rights by comparing the session user's
    /// code with the selected code. Editing yourself unlocks the password, confirmation and e-mail
    /// boxes. Editing someone else locks the password boxes, and e-mail stays editable only when
    /// the upper-cased identity name is ADMIN.
    /// </summary>
    private void fPreencherFormComUsuario(clsCADUSUARIOS cadusuarios)
    {
        txtCodigo.Text = cadusuarios.pID_CODIGO;
        txtCPF.Text = cadusuarios.pDC_CPF;

        txtDtNasc.Text = "";
        if (cadusuarios.pDT_DATANASC != null)
        {
            // Shown as dd/MM/yyyy in pt-BR; a null date leaves the box empty.
            txtDtNasc.Text = cadusuarios.pDT_DATANASC.Value.ToString("dd/MM/yyyy", _ciBrasil);
        }

        txtEmail.Text = cadusuarios.pDC_EMAIL;
        txtLogin.Text = cadusuarios.pDC_LOGIN;
        txtNome.Text = cadusuarios.pDC_NOMECOMPLETO;

        if (((eveCADUSUARIOS)Session["User"]).pID_CODIGO.ToString() != _selectedUsuario.pID_CODIGO.Trim().ToString())
        {
            txtSenha.ReadOnly = true;
            txtSenha.Enabled = false;
            txtSenha.CssClass = "TextBoxReadOnly";

            txtConfirmaSenha.ReadOnly = true;
            txtConfirmaSenha.Enabled = false;
            txtConfirmaSenha.CssClass = "TextBoxReadOnly";
            
            if (this.Page.User.Identity.Name.ToUpper() != "ADMIN")
            {
                txtEmail.ReadOnly = true;
                txtEmail.Enabled = false;
                txtEmail.CssClass = "TextBoxReadOnly";
            }
            else
            {
                txtEmail.ReadOnly = false;
                txtEmail.Enabled = true;
                txtEmail.CssClass = "TextBox";
            }
        }
        else
        {
            txtSenha.Enabled = true;
            txtSenha.ReadOnly = false;
            txtSenha.CssClass = "TextBox";

            txtConfirmaSenha.Enabled = true;
            txtConfirmaSenha.ReadOnly = false;
            txtConfirmaSenha.CssClass = "TextBox";

            txtEmail.ReadOnly = false;
            txtEmail.Enabled = true;
            txtEmail.CssClass = "TextBox";
        }
        
    }

    /// <summary>
    /// Searches by login with PES_LOGIN2. A hit replaces _selectedUsuario and fills the form; a
    /// record still flagged as new only clears the text.
    /// </summary>
    protected void fGetUsuario(string login)
    {
        eveCADUSUARIOS eveUsuario = new eveCADUSUARIOS();
        eveUsuario.pDC_LOGIN = login;
        eveUsuario.fSearch("PES_LOGIN2", true);

        if (eveUsuario._xNovoRegistro == false)
        {
            _selectedUsuario = eveUsuario;
            fPreencherFormComUsuario(_selectedUsuario);
        }
        else
        {
            fLimpar();
        }
    }

    /// <summary>
    /// Clears the text boxes only. The confirmation box, the enabled states and the styles stay as
    /// they were.
    /// </summary>
    protected void fLimpar()
    {

        txtCodigo.Text = "";
        txtCPF.Text = "";
        txtDtNasc.Text = "";
        txtEmail.Text = "";
        txtLogin.Text = "";
        txtNome.Text = "";
        txtSenha.Text = "";
    }
    #endregion

    #region persistence

    /// <summary>
    /// Looks the record up again by code so the PES search decides between fInsert and fUpdate_2. A
    /// failed lookup adds an error and skips saving entirely.
    /// </summary>
    protected void fSave()
    {
        bool erro = false;

        eveCADUSUARIOS eveUsuario = null;
        try
        {
            eveUsuario = new eveCADUSUARIOS();
            eveUsuario.pID_CODIGO = _selectedUsuario.pID_CODIGO.ToString();
            eveUsuario.fSearch("PES", true);
        }
        catch
        {
            erro = true;
            lblMsgErro.Text += " * Erro ao recuperar informações de usuario." + "<br />";
        }       

        try
        {
            if (erro == false)
            {
                if (eveUsuario._xNovoRegistro == true)
                {
                   _selectedUsuario.fInsert(false);
                }
                else
                {                                       
                    _selectedUsuario.fUpdate_2(false);
                }                

             // After a successful save, a user who was forced to update the record has that lock
             // removed and gets the thank-you message instead of the plain success text.
             if (classRHWEB.Funcoes.Login.IsUsuarioLogadoPrecisaAtualizarCadastro() == true)
                {
                    classRHWEB.Funcoes.Login.RetirarTravaForcarCadastro();
                    lblMsgSucesso.Text = "Obrigado por atualizar seu cadastro!<br />Agora você pode utilizar o sitema Rh Web Normalmente.";                
                }
                else

             {                 
                    lblMsgSucesso.Text = "Cadastro efetuado com sucesso!";
                }
            }
        }
        catch
        {
            // Insert, update and unlock failures land here. Messages are appended, so several can
            // show at once.
            lblMsgErro.Text += " * Erro ao salvar informações de usuario." + "<br />";
        }
    }

    protected void fDelete()
    {
        try
        {
            // An exact, case-sensitive match on the login ADMIN blocks its deletion.
            if (_selectedUsuario.pDC_LOGIN == "ADMIN")
            {
                lblMsgErro.Text += " * Não é permitido apagar o usuário ADMIN." + "<br />";
            }
            else
            {
                _selectedUsuario.fDelete(false);
                // After deleting, the page is reset to an empty record, the drop-down is rebuilt
                // even on postback, and the text boxes are cleared.
                _selectedUsuario = new eveCADUSUARIOS();
                fPreencherFormComUsuario(_selectedUsuario);
                fSetUsuarios(true);
                fLimpar();
            }
        }
        catch
        {
            lblMsgErro.Text += " * Ocorram problemas ao apagar o cadastro. Selecione o usuario e tente novamente." + "<br />";        
        }
    }
    #endregion

    protected void btnOK_Click(object sender, ImageClickEventArgs e)
    {
        // Picking the blank -1 entry clears and locks the form instead of loading a user.
        if (drpUsuarios.SelectedItem != null && drpUsuarios.SelectedItem.Value != "-1")
            fGetUsuario(drpUsuarios.SelectedItem.Text);
        else
            LimparCadastro(false);
    }

    protected void btnSalvar_Click(object sender, ImageClickEventArgs e)
    {
        try
        {

            // Nothing is saved unless every validator passes.
            if (this.Page.IsValid)
            {
                String senha;
                eveCADUSUARIOS eveUsuario = new eveCADUSUARIOS();
                eveUsuario.pID_CODIGO = _selectedUsuario.pID_CODIGO.Trim();
                // A fresh lookup by the trimmed code tells a new record from an existing one.
                eveUsuario.fSearch("PES", true);

                if (eveUsuario._xNovoRegistro == true)
                {
                    senha = txtSenha.Text.Trim();
                    // A new record must have a non-blank password. The exception's message
                    // replaces anything already in lblMsgErro.
                    if (senha.Trim().Equals(string.Empty))
                    {
                        throw new InvalidLoginException("Senha invalida! Você deve informar uma senha para seu cadastro.");
                    }
                }
                else
                {

                    // For an existing record, a blank password box keeps the stored password, so
                    // the check below runs on the decrypted stored value.
                    if (txtSenha.Text.Trim().Equals(string.Empty))
                    {
                        senha = Encrypt.DecryptSenhaBD(eveUsuario.pDC_SENHA);
                    }
                    else
                    {
                        senha = txtSenha.Text.Trim();
                    }
                }

                //Verificando se o usuário não informou a senha padrão
                if (eveUsuario.pDC_LOGIN != "ADMIN")
                {
                    // Except for the ADMIN record, a password that matches the provisional one is
                    // refused unless the logged user is a master.
                    if (classRHWEB.Funcoes.Login.ValidaSenhaUsuarioProvisoria(senha, _selectedUsuario) && !classRHWEB.Funcoes.Login.IsUsuarioLogadoMaster())
                    {
                        lblMsgErro.Text += " * A Senha informada não pode ser a senha padrão. Informe uma senha diferente." + "<br />";
                    }
                    else
                    {
                        fSave();
                    }
                }
                else
                {
                    fSave();
                }
                
            }
        }
        catch (InvalidLoginException ile)
        {
            lblMsgErro.Text = ile.Message;
        }
        catch
        {
            lblMsgErro.Text += " * Ocorram problemas ao atualizar cadastro. Verifique os dados informados e tente novamente." + "<br />";        
        }
    }
    

    protected void btnDelete_Click(object sender, ImageClickEventArgs e)
    {
        fDelete();
    }
    
    protected void btnToken_Click(object sender, EventArgs e)
    {
        //Recupera a Configuração de Token do Web.Config
        int Token = Convert.ToInt32(ConfigurationManager.AppSettings["Pridemex"]);//Recupera o Valor Setado a Chave
        // The blank -1 entry shows a browser alert and returns before any calculation.
        if (drpUsuarios.SelectedValue == "-1")
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(),
                                         "Startup",
                                         "alert('Selecione um usuário para gerar o token');",
                                         true);
            return;
        }
        // Multiplication runs before addition: the selected user's code is added to the current
        // hour stamp (yyyyMMddHH read as a number) times the configured multiplier, so the token
        // changes every hour. For example, with a multiplier of 3 and code 7, the token is 7 plus
        // three times the ten-digit stamp.
        decimal retorno = Convert.ToInt32(drpUsuarios.SelectedValue) + Convert.ToDecimal(DateTime.Now.ToString("yyyyMMddHH")) * Token;//Solicita os valores para o calculo

        txtToken.Text = retorno.ToString();
    }


}
