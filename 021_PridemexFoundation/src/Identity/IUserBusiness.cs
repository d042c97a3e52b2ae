/*
 * Builds the user business contract in three generic levels. IUserBusiness<TUser> covers saving,
 * authentication, master-login check, lookups, answer and recovery-key checks and listing, and it
 * exposes a result bag. IUserBusiness<TUser,TRule> adds creating, listing, paging and linking
 * rules. The non-generic IUserBusiness closes both type parameters.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    /// <summary>
    /// Closing the types over User and Rule gives callers one concrete interface, and only this
    /// level declares AlterarSenha.
    /// </summary>
    public interface IUserBusiness : IUserBusiness<User, Rule>
    {
        void AlterarSenha(int id, string senha, string novaSenha);

    }

    public interface IUserBusiness<TUser, TRule> : IUserBusiness<TUser>
        where TUser : IUser<TRule>
        where TRule : IRule
    {
        void CriarRegras(IEnumerable<TRule> regras);
        IList<TRule> ListarRegra();
        IList<TRule> ListarRegraPorUsuario(int idUsuario);
        IObjectDataList ListarRegraPaginado(IObjectDataList obj);
        void VincularRegra(int idUsuario, IEnumerable<TRule> regras);
    }


    public interface IUserBusiness<TUser> : IBusiness, IResultBag<Result>
        where TUser : IUser
    {
        void Salvar(TUser e);
        bool Autenticar(string login, string senha);
        bool IsMasterLogin(string login);
        TUser Obter(int id);
        TUser Obter(string loginOuEmail);
        TUser ObterPorLogin(string login);
        TUser ObterPorEmail(string email);
        bool ValidarResposta(int id, string resposta);
        bool ValidarChaveRecuperacaoSenha(int id, string chave);
        string GerarChaveRecuperacaoSenha(int id);
        IList<TUser> Listar();
        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
