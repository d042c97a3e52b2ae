/*
 * Defines the INSERIR rule set for Agencia: number, name and bank link are required, and a new
 * agency must not reuse an existing number.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class AgenciaValidator : Pridemex.Foundation.Core.Validation.BaseValidator<Agencia>
    {
        public AgenciaValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Numero).NotEmpty();
            RuleFor(x => x.Nome).NotEmpty();
            RuleFor(x => x.Banco).LinkNotEmpty();
            // Applies only when Id is 0, so an agency that is already saved is not matched against
            // its own number.
            RuleFor(x => x).Valid(x => !AgenciaHelper.HasNumero(x)).When(x => x.Id == 0).WithMessage(DomainMessages.CodigoDuplicado);
        }
    }
}
