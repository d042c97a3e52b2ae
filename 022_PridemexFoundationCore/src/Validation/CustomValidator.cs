using FluentValidation;
using FluentValidation.Validators;
using FluentValidation.Results;

namespace Pridemex.Foundation.Core.Validation
{
    /// <summary>
    /// After each validation, the outcome is stored on the validated instance through SetValid.
    /// </summary>
    public class CustomValidator<T>: AbstractValidator<T>
    {
        public override ValidationResult Validate(T instance)
        {
            var validation = base.Validate(instance);
            // IsValid is stored even when false, so the validated instance ends up marked invalid.
            instance.SetValid(validation.IsValid);
            return validation;
        }

        public override ValidationResult Validate(ValidationContext<T> context)
        {
            var validation = base.Validate(context);
            // The context overload needs the same step, or validating through a context would
            // leave the flag unchanged.
            context.InstanceToValidate.SetValid(validation.IsValid);
            return validation;
        }
    }
}
