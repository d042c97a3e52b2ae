/*
 * Defines the INSERIR rule set for Instituicao, which requires a CNPJ and a company name and has
 * no duplicate check.
 */
using Pridemex.Domain.Entities;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class InstituicaoValidator : Pridemex.Foundation.Core.Validation.BaseValidator<Instituicao>
    {
        public InstituicaoValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.CNPJ).NotEmpty();
            RuleFor(x => x.RazaoSocial).NotEmpty();
        }
    }
}
