/*
 * Defines the INSERIR rule set for Cep: the number is required and, for records with Id 0, must
 * not already exist.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class CepValidator : Pridemex.Foundation.Core.Validation.BaseValidator<Cep>
    {
        public CepValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Numero).NotEmpty();
            RuleFor(x => x).Valid(x => !CepHelper.HasNumero(x)).When(x => x.Id == 0).WithMessage(DomainMessages.CodigoDuplicado);
        }
    }
}
