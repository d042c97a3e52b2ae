/*
 * Rule sets for DataEspecial. INSERIR requires a name, a type and a valid start time, and allows
 * an optional end time that must come after the start. EXCLUIR needs only a valid start time.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;
using FluentValidation;

namespace Pridemex.Domain.Core
{
    public class DataEspecialValidator : Pridemex.Foundation.Core.Validation.BaseValidator<DataEspecial>
    {
        public DataEspecialValidator()
        {
            RuleSet("INSERIR", ValidarInserir);
            RuleSet("EXCLUIR", ValidarExcluir);
        }

        private void ValidarInserir()
        {
            RuleFor(x => x.Nome).NotEmpty();
            RuleFor(x => x.Tipo).NotEmpty();
            RuleFor(x => x.HoraInicio).NotEmpty().DateValid();
            // HoraFim is optional, so its validity and its order after HoraInicio are checked only
            // when it has a value.
            RuleFor(x => x.HoraFim).DateValid().GreaterThan(x => x.HoraInicio).When(x => x.HoraFim.IsNotNull());
        }

        private void ValidarExcluir()
        {
            RuleFor(x => x.HoraInicio).NotEmpty().DateValid();
        }
    }
}
