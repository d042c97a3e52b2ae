/*
 * Manager contract for user accounts. It creates and changes users and offers three ways to change
 * a password: by the current password, by the security answer, or by a token. It authenticates by
 * login or email, checks answers and recovery keys, generates recovery keys, and looks users up by
 * id, login-or-email, login or email.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    public interface IUserManager<TUser>
        where TUser : IUser
    {
        void Criar(TUser usuario);
        void Alterar(TUser usuario);
        void AlterarSenha(int id, string senha, string novaSenha);
        void AlterarSenhaResposta(int id, string resposta, string novaSenha);
        void AlterarSenhaToken(int id, string token, string novaSenha);
        bool Autenticar(string loginOuEmail, string senha);
        /// <summary>
        /// Takes the same inputs as the overload above and also returns the user it found through
        /// the out parameter.
        /// </summary>
        bool Autenticar(string loginOuEmail, string senha, out TUser usuario);
        bool ValidarResposta(int id, string resposta);
        bool ValidarChaveRecuperacaoSenha(int id, string chave);
        bool IsMasterLogin(string login);
        string GerarChaveRecuperacaoSenha(int id);
        TUser Obter(int id);
        TUser Obter(string loginOuEmail);
        TUser ObterPorLogin(string login);
        TUser ObterPorEmail(string email);
        IList<TUser> Listar();
        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
