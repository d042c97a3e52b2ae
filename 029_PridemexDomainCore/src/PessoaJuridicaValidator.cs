/*
 * Validates PessoaJuridica under the INSERIR rule set: a CNPJ format check and a duplicate check
 * reported as RegistroDuplicado.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
    public class PessoaJuridicaValidator : BaseValidator<PessoaJuridica>
    {
        public PessoaJuridicaValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        public void ValidarInserir()
        {
            // An empty CNPJ is accepted; only a filled one must pass CnpjValid.
            RuleFor(x => x.Cnpj)
                .CnpjValid()
                .When(x => x.Cnpj.IsNotEmpty());

            // Fails whenever the entity's IsDuplicado returns true.
            RuleFor(x => x)
            .Valid(x => !x.IsDuplicado())
            .WithMessage(DomainMessages.RegistroDuplicado);
        }
    }
}
