/*
 * Tela validation: when the INSERIR rule set runs, Nome must not be empty.
 */
namespace Pridemex.Domain.Identity
{
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core.Validation;

    using FluentValidation;


    public class TelaValidator : BaseValidator<Tela>
    {
        public TelaValidator()
        {
            this.RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            this.RuleFor(x => x.Nome).NotEmpty();
        }
    }
}
