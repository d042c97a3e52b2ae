/*
 * Sets up two rule sets for Banco. INSERIR requires a code and a name and rejects a duplicate code
 * on new records. EXCLUIR blocks deletion while the bank is still linked.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class BancoValidator : Pridemex.Foundation.Core.Validation.BaseValidator<Banco>
    {
        public BancoValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
            RuleSet("EXCLUIR", ValidarExcluir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Codigo).NotEmpty();
            RuleFor(x => x.Nome).NotEmpty();
            RuleFor(x => x).Valid(x => !BancoHelper.HasCodigo(x)).When(x => x.Id == 0).WithMessage(DomainMessages.CodigoDuplicado);
        }

        private void ValidarExcluir()
        {
            // Unlike the duplicate check on insert, this rule has no condition on Id.
            RuleFor(x => x).Valid(x => !BancoHelper.IsVinculado(x)).WithMessage(DomainMessages.RegistroVinculado);

        }
    }
}
