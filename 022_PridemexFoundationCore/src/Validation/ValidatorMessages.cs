/*
 * Builds fixed Portuguese validation messages that keep the literal {PropertyName} placeholder,
 * which FluentValidation replaces with the resolved property name.
 */
namespace Pridemex.Foundation.Core.Validation
{
    using Pridemex.NewFramework;

    public static class ValidatorMessages
    {
        public static string GetPropertyInvalid(string propertyName = null)
        {
            // A given name is embedded directly and the placeholder is skipped; a null or empty
            // name falls back to the placeholder.
            return propertyName.IsEmpty() ? "'{0}' inválido.".FormatWith("{PropertyName}") : "'{0}' inválido.".FormatWith(propertyName);
        }

        public static string GetCountInvalid(decimal count)
        {
            return "'{0}' deve possuir '{1}' item(s).".FormatWith("{PropertyName}", count);
        }

        public static string GetMaxInvalid(decimal count)
        {
            return "'{0}' deve possuir no máximo '{1}' item(s).".FormatWith("{PropertyName}", count);
        }

        public static string GetMinInvalid(decimal count)
        {
            return "'{0}' deve possuir no mínimo '{1}' item(s).".FormatWith("{PropertyName}", count);
        }
    }
}
