/*
 * FluentValidation rules for GrupoUsuario: only when the INSERIR rule set runs, Nome must not be
 * empty.
 */
namespace Pridemex.Domain.Identity
{
    using System.Linq.Expressions;

    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core.Validation;

    using FluentValidation;


    public class GrupoUsuarioValidator : BaseValidator<GrupoUsuario>
    {
        public GrupoUsuarioValidator()
        {
            this.RuleSet("INSERIR", ValidarInserir);
        }

        private void ValidarInserir()
        {
            this.RuleFor(x => x.Nome).NotEmpty();
        }
    }
}
