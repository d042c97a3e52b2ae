/*
 * Runs a registration page. On first load it redirects to an error page when WebDomainHelper
 * rejects the request's parameter; otherwise it clears the form and shows the recovery panel only
 * if the configuration requires a question and answer. Saving copies the fields into Usuario,
 * passes it to a domain object from DomainFactory, and shows that object's result. Cancel only
 * clears the fields.
 */
using System;
using Pridemex.Foundation.Web;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;
using Pridemex.Domain.Facade;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Web;
using Pridemex.Domain.Identity;

namespace Pridemex.Domain.WebApp.Shared.Identity
{
  public partial class wfRegister : MainPage
  {
    #region Property

    [CheckNull, Persist]
    public Usuario Usuario
    {
      get; set;
    }

    #endregion

    #region Metodos

    private void Configurar()
    {
      Limpar();
      rpnRecuperarSenha.Visible = UsuarioConfig.Instance.IsRequerPerguntaResposta;
    }

    private void Salvar()
    {
      Usuario.Nome = ConvertHelper.ToString(txtNome.Value);
      Usuario.Sobrenome = ConvertHelper.ToString(txtSobrenome.Value);
      Usuario.Email = ConvertHelper.ToString(txtEmail.Value);
      Usuario.Login = ConvertHelper.ToString(txtLogin.Value);
      Usuario.Senha = ConvertHelper.ToString(txtSenha.Value);
      Usuario.ConfirmaSenha = ConvertHelper.ToString(txtConfirmarSenha.Value);

      // When the question and answer aren't required, Usuario keeps whatever values those two
      // properties already had.
      if (UsuarioConfig.Instance.IsRequerPerguntaResposta)
      {
        Usuario.Pergunta = ConvertHelper.ToString(txtPergunta.Value);
        Usuario.Resposta = ConvertHelper.ToString(txtResposta.Value);
      }

      var usuario = DomainFactory.Current.GetUsuario();
      usuario.Salvar(Usuario);
      // The result is shown on success and failure alike; on failure the form is left filled so
      // the user can correct it.
      this.ExibeMensagem(usuario.Resultado, true);

      if (usuario.Resultado.IsSucesso)
      {
        Configurar();
      }
    }

    private void Limpar()
    {
      txtNome.Value = null;
      txtSobrenome.Value = null;
      txtEmail.Value = null;
      txtLogin.Value = null;
      txtSenha.Value = null;
      txtConfirmarSenha.Value = null;
      txtPergunta.Value = null;
      txtResposta.Value = null;

      txtNome.Focus();
    }

    #endregion

    #region Page

    protected void Page_Load(object sender, EventArgs e)
    {
      // Postbacks skip the check and the reset, so typed values survive button clicks.
      if (!IsPostBack)
      {
        if (!WebDomainHelper.IsParametroValido())
        {
          Response.Redirect("~/Shared/Error/wfErrorUnavailable.aspx");
        }
        else
        {
          Configurar();
        }
      }
    }

    #endregion

    #region Objects

    #region Buttons

    protected void btnCancelar_Click(object sender, EventArgs e)
    { Limpar(); }

    protected void btnSalvar_Click(object sender, EventArgs e)
    { Salvar(); }

    #endregion

    #endregion
  }
}
