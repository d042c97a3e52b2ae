/*
 * Validation rules for a system entry: the status must be neither Inativo nor Vencido, and the
 * expiry date must not be earlier than today in UTC.
 */
using System;
using Pridemex.Foundation.Core.Validation;
using FluentValidation;

namespace Pridemex.Domain.Security
{
	public class PridemexParamSistemaValidator : BaseValidator<PridemexParamSistema>
	{
		public PridemexParamSistemaValidator()
		{
			ValidarSituacao();
			Custom(ValidarDataVencimento);
		}

		private void ValidarSituacao()
		{
			RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParamSistema.Inativo).WithMessage("SISTEMA inativo.");
			RuleFor(x => x.Situacao).NotEqual(EnumSituacaoPridemexParamSistema.Vencido).WithMessage("SISTEMA vencido.");
		}

		private ValidatorFailure ValidarDataVencimento(PridemexParamSistema arg)
		{
			DateTime now = DateTime.UtcNow;
			// Only UTC dates are compared, so an entry expiring today still passes. A date of
			// yesterday fails and sets Situacao to Vencido on the validated object, so the status
			// rule also fails once that change is saved.
			var valido = arg.DataVencimento.ToUniversalTime().Date >= now.Date;
			if (!valido)
			{
				arg.Situacao = EnumSituacaoPridemexParamSistema.Vencido;
				return ValidatorFailure.Fail("SISTEMA vencido.");
			}

			return ValidatorFailure.Empty;
		}
	}
}
