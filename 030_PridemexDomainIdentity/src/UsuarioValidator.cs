/*
 * Validates a Usuario on insert. The INSERIR rule set adds the base user rules from RuleForUser
 * and requires Nome and Sobrenome. It requires Email only when the injected config's IsRequerEmail
 * is true at the moment of validation.
 */
namespace Pridemex.Domain.Identity
{
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Identity;
    using Pridemex.NewFramework;

    using FluentValidation;


    public class UsuarioValidator : UserValidator<Usuario>
    {
        private IUsuarioConfig _config;

        public UsuarioValidator(IUsuarioConfig config)
        {
            this._config = config;
            this.RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            this.RuleForUser();

            this.RuleFor(x => x.Nome).NotEmpty();
            this.RuleFor(x => x.Sobrenome).NotEmpty();

            this.RuleFor(x => x.Email).NotEmpty().When(x => this._config.IsRequerEmail);
        }
    }
}
