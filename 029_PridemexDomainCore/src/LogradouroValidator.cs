/*
 * Validates Logradouro entities for insertion: the name must be filled and, while Id is 0,
 * LogradouroHelper must find no existing match.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
namespace Pridemex.Domain.Core
{
    public class LogradouroValidator : BaseValidator<Logradouro>
    {
        public LogradouroValidator()
            : base()
        {
            // These rules run only when the INSERIR rule set is selected.
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Nome)
                .NotEmpty();

            // The duplicate lookup applies only while Id is 0; any other Id skips it.
            RuleFor(x => x)
                .Valid(x => !LogradouroHelper.HasLogradouro(x))
                .When(x => x.Id == 0)
                .WithMessage(DomainMessages.RegistroDuplicado);
        }
    }
}
