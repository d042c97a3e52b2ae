/*
 * Walks a user through password recovery in three views of one multiview: identify by login, prove
 * identity with a security answer or an emailed token, then set a new password. Usuario and Tipo
 * carry the user that was found and the proof that passed across postbacks. The final change step
 * reads the answer or token again from the text box where it was entered. A link with token and
 * uid query values skips straight to the last view. Configurar guards the validation view and
 * sends the user to the login page when the configuration rules out recovery there.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Web;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Foundation.Identity;
using Pridemex.Domain.Identity;
using Pridemex.Domain.Facade;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
  public partial class wfRecoverPassword : BasePage
  {
    #region Type

    /// <summary>
    /// IrPara and Configurar set or compare ActiveViewIndex using AsInt of these members, so their
    /// order has to follow the order of the views in the multiview.
    /// </summary>
    private enum EnumView
    {
      Identificar,
      Validar,
      RecuperarSenha
    }

    private enum EnumRecoverType
    {
      Token,
      Resposta
    }

    #endregion

    #region Property

    [Persist]
    protected Usuario Usuario
    {
      get; set;
    }

    /// <summary>
    /// Records which proof passed so AlterarSenha calls the matching change method; if it is never
    /// set, it holds Token, the enum's first member.
    /// </summary>
    [Persist]
    private EnumRecoverType Tipo
    {
      get; set;
    }

    #endregion

    #region Configurar, Obter, Alterar...

    /// <summary>
    /// Runs when the validation view activates, so Usuario must already be set because its Pergunta
    /// and Email are read. For example, with recovery allowed, no question required and login by
    /// email, the redirect condition is true on every view except RecuperarSenha, and the user goes
    /// to the login page.
    /// </summary>
    private void Configurar()
    {
      if (mtvRecuperarSenha.ActiveViewIndex == EnumView.Validar.AsInt())
      {
        dvPergunta.Visible = UsuarioConfig.Instance.IsRequerPerguntaResposta;
        txtPergunta.Value = Usuario.Pergunta.ParseToString();

        dvEmail.Visible = Usuario.Email.IsNotEmpty() && !UsuarioConfig.Instance.IsLoginPorEmail;
        txtEmail.Value = Usuario.Email.ParseToString();
      }

      if (mtvRecuperarSenha.ActiveViewIndex != EnumView.RecuperarSenha.AsInt() &&
        (!UsuarioConfig.Instance.IsPermiteRecuperarSenha ||
          (!UsuarioConfig.Instance.IsRequerPerguntaResposta &&
           UsuarioConfig.Instance.IsLoginPorEmail)))
      {
        RedirecionarLogin();
      }
    }

    /// <summary>
    /// The user is stored and the view advances only on a successful lookup; on failure the message
    /// is shown and the view stays at Identificar.
    /// </summary>
    private void ObterUsuario()
    {
      var login = ConvertHelper.ToString(txtUsuario.Value);

      var facade = DomainFactory.Current.GetUsuario();
      var usuario = facade.Obter(login);

      this.ExibeMensagem(facade.Resultado, false);

      if (facade.Resultado.IsSucesso)
      {
        Usuario = usuario;
        IrPara(EnumView.Validar);
      }
    }

    private void IrPara(EnumView view)
    {
      mtvRecuperarSenha.ActiveViewIndex = view.AsInt();
    }

    /// <summary>
    /// On a valid answer, Tipo becomes Resposta and the answer is left in txtResposta, because
    /// AlterarSenhaResposta reads it from there again.
    /// </summary>
    private void VerificarResposta()
    {
      var resposta = ConvertHelper.ToString(txtResposta.Value);

      var usuario = DomainFactory.Current.GetUsuario();
      var valido = usuario.ValidarResposta(Usuario.Id, resposta);
      this.ExibeMensagem(usuario.Resultado, false);

      if (valido)
      {
        Tipo = EnumRecoverType.Resposta;
        IrPara(EnumView.RecuperarSenha);
      }
    }

    /// <summary>
    /// Token counterpart of VerificarResposta; txtToken keeps the token so AlterarSenhaToken can
    /// send it with the new password.
    /// </summary>
    private void VerificarToken()
    {
      var token = ConvertHelper.ToString(txtToken.Value);

      var usuario = DomainFactory.Current.GetUsuario();
      var valido = usuario.ValidarChaveRecuperacaoSenha(Usuario.Id, token);
      this.ExibeMensagem(usuario.Resultado, false);

      if (valido)
      {
        Tipo = EnumRecoverType.Token;
        IrPara(EnumView.RecuperarSenha);
      }
    }

    private void EnviarEmail()
    {
      var usuario = DomainFactory.Current.GetUsuario();
      usuario.EnviarEmailRecuperacaoSenha(Usuario.Id);
      this.ExibeMensagem(usuario.Resultado, true);
    }

    /// <summary>
    /// Dispatches on the Tipo set by whichever validation passed, or by ObterTokenQueryString.
    /// </summary>
    private void AlterarSenha()
    {
      if (Tipo == EnumRecoverType.Token)
      {
        AlterarSenhaToken();
      }
      else if (Tipo == EnumRecoverType.Resposta)
      {
        AlterarSenhaResposta();
      }
    }

    private void AlterarSenhaResposta()
    {
      var resposta = ConvertHelper.ToString(txtResposta.Value);
      var novaSenha = ConvertHelper.ToString(txtNovaSenha.Value);
      var senhaConfirmacao = ConvertHelper.ToString(txtConfirmarSenha.Value);

      var usuario = DomainFactory.Current.GetUsuario();
      usuario.AlterarSenhaResposta(Usuario.Id, resposta, novaSenha, senhaConfirmacao);
      // Redirecionar is passed along with the result, and it only goes to the login page when the
      // message type is success.
      this.ExibeMensagem(usuario.Resultado, Redirecionar, true);
    }

    private void AlterarSenhaToken()
    {
      var token = ConvertHelper.ToString(txtToken.Value);
      var novaSenha = ConvertHelper.ToString(txtNovaSenha.Value);
      var senhaConfirmacao = ConvertHelper.ToString(txtConfirmarSenha.Value);

      var usuario = DomainFactory.Current.GetUsuario();
      usuario.AlterarSenhaToken(Usuario.Id, token, novaSenha, senhaConfirmacao);
      this.ExibeMensagem(usuario.Resultado, Redirecionar, true);
    }

    /// <summary>
    /// Requires both a token and a nonempty uid. The Usuario built here has only its Id, which is
    /// the only member the token change step uses.
    /// </summary>
    private void ObterTokenQueryString()
    {
      var qsToken = Request.QueryString.GetOrDefault<string>("token");
      var qsUsuarioId = Request.QueryString.GetOrDefault<int>("uid");

      if (qsToken.IsNotNull() && qsUsuarioId.IsNotEmpty())
      {
        Usuario = new Usuario() { Id = qsUsuarioId };
        txtToken.Value = qsToken;
        Tipo = EnumRecoverType.Token;
        IrPara(EnumView.RecuperarSenha);
      }
    }

    private void Redirecionar(object sender, MessageEventArgs e)
    {
      if (e.MessageType == EnumMessageType.Sucess)
      {
        RedirecionarLogin();
      }
    }

    private void RedirecionarLogin()
    {
      Response.Redirect("~/Shared/Identity/wfLogin.aspx");
    }

    /// <summary>
    /// Clearing Usuario together with the answer and token boxes means recovery has to start again
    /// from identification.
    /// </summary>
    private void Limpar()
    {
      Usuario = null;
      txtPergunta.Value = null;
      txtResposta.Value = null;
      txtEmail.Value = null;
      txtNovaSenha.Value = null;
      txtConfirmarSenha.Value = null;
      txtToken.Value = null;
    }

    #endregion

    #region Page

    /// <summary>
    /// Reads the query string only on the first load, so a postback does not reset the view back to
    /// RecuperarSenha.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        ObterTokenQueryString();
      }
    }

    #endregion

    #region Objects

    #region Views

    protected void vwValidar_Activate(object sender, EventArgs e)
    { Configurar(); }

    #endregion

    #region Buttons

    protected void btnVoltar_Click(object sender, EventArgs e)
    { IrPara(EnumView.Identificar); Limpar(); }

    protected void btnSalvar_Click(object sender, EventArgs e)
    { AlterarSenha(); }

    protected void btnPergunta_Click(object sender, EventArgs e)
    { VerificarResposta(); }

    protected void btnToken_Click(object sender, EventArgs e)
    { VerificarToken(); }

    protected void btnEmail_Click(object sender, EventArgs e)
    { EnviarEmail(); }

    protected void btnLogin_Click(object sender, EventArgs e)
    { ObterUsuario(); }

    #endregion

    #endregion
  }
}
