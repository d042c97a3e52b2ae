namespace Pridemex.Domain.Identity
{
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Identity;

    /// <summary>
    /// Interface para UsuarioManager
    /// </summary>
    public interface IUsuarioManager : IUserManager<Usuario>
    {
        /// <summary>
        /// Salvar usuario
        /// </summary>
        void SalvarUsuario(Usuario e);

        /// <summary>
        /// Usuario altera a senha informando a senha atual e a nova.
        /// </summary>
        void AlterarSenha(int id, string senha, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Usuario altera a senha informando a resposta de seguranca e a nova
        /// </summary>
        void AlterarSenhaResposta(int id, string resposta, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Usuario altera a senha informando o token enviado por e-mail e a nova
        /// </summary>
        void AlterarSenhaToken(int id, string token, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Verifica se o usuario eh administrador, mas nao valida a senha
        /// </summary>
        bool IsAdminLogin(string login);

        /// <summary>
        /// Envia o e-mail para o usuario recuperar a senha
        /// </summary>
        void EnviarEmailRecuperacaoSenha(int idUsuario);
    }
}
