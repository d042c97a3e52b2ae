using Pridemex.Domain.Entities;
using Pridemex.Foundation.Identity;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Usuario"/>: cadastro, autenticação e senhas.
    /// </summary>
    public interface IUsuarioBusiness : IUserBusiness<Usuario>
    {
        bool IsAdminLogin(string login);

        /// <summary>
        /// Altera a senha conferindo a senha atual.
        /// </summary>
        void AlterarSenha(int id, string senha, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Altera a senha conferindo a resposta secreta.
        /// </summary>
        void AlterarSenhaResposta(int id, string resposta, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Altera a senha conferindo a chave de recuperação.
        /// </summary>
        void AlterarSenhaToken(int id, string token, string novaSenha, string confirmaSenha);

        /// <summary>
        /// Envia ao e-mail do usuário o link com a chave de recuperação de senha.
        /// </summary>
        void EnviarEmailRecuperacaoSenha(int idUsuario);
    }
}
