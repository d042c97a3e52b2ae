/*
 * Defines FluentValidation rules for users. The generic validator has two rule builders. One is
 * driven by an IUserConfig and demands an email and a question and answer when the config requires
 * them. The other checks only that a login is present and that any email is well formed. The
 * non-generic validator for User stores a config and registers the config-driven rules under the
 * INSERIR rule set.
 */
using FluentValidation;
using Pridemex.Foundation.Core.Validation;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public class UserValidator<TUser> : BaseValidator<TUser>
        where TUser : IUser

    {
        public UserValidator()
        {
        }

        /// <summary>
        /// The rules are added to this validator, so calling both overloads on one instance adds
        /// the Login and Email checks twice.
        /// </summary>
        public void RuleForUser(IUserConfig config)
        {
            RuleFor(x => x.Login)
               .NotEmpty();

            // Email must be present and well formed when it is filled or when login is by email.
            // For example, an empty email with IsLoginPorEmail false skips the rule entirely.
            RuleFor(x => x.Email)
                   .NotEmpty()
                   .EmailAddress()
                   .When(x => x.Email.IsNotEmpty() || config.IsLoginPorEmail);

            RuleFor(x => x.Pergunta)
                   .NotEmpty().When(x => config.IsRequerPerguntaResposta);

            RuleFor(x => x.Resposta)
                   .NotEmpty().When(x => config.IsRequerPerguntaResposta);
        }
        public void RuleForUser()
        {
            RuleFor(x => x.Login)
               .NotEmpty();

            RuleFor(x => x.Email)
                   .EmailAddress()
                   .When(x => x.Email.IsNotEmpty());
        }
    }


    public class UserValidator : UserValidator<User>
    {
        IUserConfig _config;

        public UserValidator(IUserConfig config)
        {
            _config = config;
            // FluentValidation runs this lambda as soon as RuleSet is called, so _config must be
            // assigned first. These rules then run only when validation asks for the INSERIR rule
            // set.
            this.RuleSet("INSERIR", () =>
            {
                ValidarInserir();
            });
        }

        private void ValidarInserir()
        {
            RuleForUser(_config);
        }
    }
}
