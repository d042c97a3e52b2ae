/*
 * Defines the INSERIR rule set for Bairro: it requires a name and a linked municipality, and it
 * rejects duplicates.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class BairroValidator : Pridemex.Foundation.Core.Validation.BaseValidator<Bairro>
    {
        public BairroValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Nome).NotEmpty();
            RuleFor(x => x.Municipio).LinkNotEmpty();
            // The duplicate check runs only when Id is 0, which means only for records that are
            // not yet saved.
            RuleFor(x => x).Valid(x => !BairroHelper.HasBairro(x)).When(x => x.Id == 0).WithMessage(DomainMessages.RegistroDuplicado);
        }
    }
}
