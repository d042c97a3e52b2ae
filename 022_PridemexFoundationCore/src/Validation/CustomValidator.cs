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
        public override ValidationResult Validate(ValidationContext<T> context)
        {
            var validation = base.Validate(context);
            // Validate(T) also runs through this overload, so every validation stores the flag.
            context.InstanceToValidate.SetValid(validation.IsValid);
            return validation;
        }
    }
}
