/*
 * Defines the user account contract. IUser holds the login, password, security question and
 * answer, recovery key, the active, blocked, verified and change-password flags, creation and
 * event dates, and a failed-login count. IUser<T> adds a collection of rules of type T, which ties
 * a user to its permissions.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    public interface IUser<T> : IUser
        where T : IRule
    {
        ICollection<T> Regras { get; set; }
    }

    public interface IUser : IEntity, IMail
    {
        string Login { get; set; }
        string Senha { get; set; }
        string Pergunta { get; set; }
        string Resposta { get; set; }
        string Observacao { get; set; }
        string ChaveRecuperacao { get; set; }
        bool IsAtivo { get; set; }
        bool IsBloqueado { get; set; }
        bool IsVerificado { get; set; }
        bool IsAlteraSenha { get; set; }
        DateTime DataCriacao { get; set; }
        DateTime? DataBloqueio { get; set; }
        DateTime? DataSenhaAlterada { get; set; }
        DateTime? DataFalhaLogin { get; set; }
        DateTime? DataUltimoLogin { get; set; }
        int QtdFalhaLogin { get; set; }
    }
}
