/*
 * Concrete user entity for IUser<Rule>. Every account field is a plain auto-property with no
 * logic. It is marked Serializable for .NET runtime serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Foundation.Identity
{
    [Serializable]
    public class User : IUser<Rule>
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Pergunta { get; set; }
        public string Resposta { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The System.ComponentModel Description attribute gives this property an accented display
        /// label that readers of component metadata can show.
        /// </summary>
        [Description("Observação")]
        public string Observacao { get; set; }
        public string ChaveRecuperacao { get; set; }
        public bool IsAtivo { get; set; }
        public bool IsBloqueado { get; set; }
        public bool IsVerificado { get; set; }
        public bool IsAlteraSenha { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataBloqueio { get; set; }
        public DateTime? DataSenhaAlterada { get; set; }
        public DateTime? DataFalhaLogin { get; set; }
        public DateTime? DataUltimoLogin { get; set; }
        public int QtdFalhaLogin { get; set; }

        /// <summary>
        /// This auto-property has no initializer, so a new User starts with Regras null. It carries
        /// the CheckNull and LazyLoad aspect attributes from Core.Aspect.
        /// </summary>
        [CheckNull(), LazyLoad()]
        public ICollection<Rule> Regras { get; set; }
    }
}
