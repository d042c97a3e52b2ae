/*
 * Validation rules for PessoaFisica: a CPF format check, plus an existence check whose failure
 * reports RegistroDuplicado.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
    public class PessoaFisicaValidator : BaseValidator<PessoaFisica>
    {
        public PessoaFisicaValidator()
            : base()
        {
        }

        /// <summary>
        /// Rules are added only when this method is called; the constructor registers none.
        /// </summary>
        public void ValidarInserir()
        {
            // An empty CPF skips the format check.
            RuleFor(x => x.Cpf)
                .CpfValid()
                .When(x => x.Cpf.IsNotEmpty());

            RuleFor(x => x)
                .Valid(x => x.IsExistente())
                .WithMessage(DomainMessages.RegistroDuplicado);
        }
    }
}
