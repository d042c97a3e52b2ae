/*
 * Checks a parameter record's state before an operation. The rules declared outside any rule set
 * make up FluentValidation's default set. They accept only Valido and reject a record dated in the
 * future. REGISTRAR and LICENCIAR instead accept only Novo, since they reject Bloqueado, Invalido
 * and Valido. GRAVAR declares no rules.
 */
using System;
using FluentValidation;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
    public class PridemexParamValidator : BaseValidator<PridemexParam>
    {
        public PridemexParamValidator()
        {
            ValidarSituacao();
            // Runs as a default rule. It can change the record under validation as well as report
            // a failure.
            Custom(ValidarDataAtualizacao);
            RuleSet("GRAVAR", ValidarGravar);
            RuleSet("REGISTRAR", ValidarRegistrar);
            RuleSet("LICENCIAR", ValidarLicenciar);
        }

        void ValidarSituacao()
        {
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Novo).WithMessage("PARAMETRO nÃo liberado.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Bloqueado).WithMessage("PARAMETRO bloqueado.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Invalido).WithMessage("PARAMETRO inválido.");
        }

        /// <summary>
        /// Empty on purpose of the code as it stands: running the GRAVAR set checks nothing.
        /// </summary>
        void ValidarGravar()
        {
        }

        void ValidarRegistrar()
        {
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Bloqueado).WithMessage("PARAMETRO bloqueado.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Invalido).WithMessage("PARAMETRO inválido.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Valido).WithMessage("PARAMETRO já validado.");
        }

        void ValidarLicenciar()
        {
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Bloqueado).WithMessage("PARAMETRO bloqueado.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Invalido).WithMessage("PARAMETRO inválido.");
            RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParam.Valido).WithMessage("PARAMETRO já validado.");
        }

        ValidatorFailure ValidarDataAtualizacao(PridemexParam e)
        {
            // Both sides are compared in UTC. A DateTime whose Kind is Unspecified is taken as
            // local time by ToUniversalTime. A record stamped one hour ahead of now fails here.
            if (e.DataAtualizacao.ToUniversalTime() > DateTime.UtcNow)
            {
                // Marking the record Invalido is a side effect that persists after validation, so
                // a later check also sees the Invalido state.
                e.Situacao= EnumSituacaoPridemexParam.Invalido;
                return ValidatorFailure.Fail("PARAMETRO inválido");
            }

            return ValidatorFailure.Empty;
        }
    }
}
