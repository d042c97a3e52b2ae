using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Identity;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Usuario"/>, base do gerenciador de usuários.
    /// </summary>
    public interface IUsuarioRepository : IUserRepository<Usuario>
    {
        /// <summary>
        /// Grava uma senha no histórico do usuário.
        /// </summary>
        void SalvarSenha(UsuarioSenha e);

        void SalvarConfig(IUsuarioConfig e);

        /// <summary>
        /// Indica se o login é de um administrador, por ele mesmo ou por um dos seus grupos.
        /// </summary>
        bool IsAdminLogin(string login);

        bool HasAcessoSistema(Usuario usuario, EnumSistema sistema);

        /// <summary>
        /// Lista as últimas <paramref name="qtd"/> senhas do usuário, da mais recente para trás.
        /// </summary>
        IList<string> ListarHistoricoSenha(int idUsuario, int qtd);
    }
}
