using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework;
using FluentValidation;
using FluentValidation.Validators;

namespace Pridemex.Foundation.Core.Validation
{
    public static class RuleBuilderExtensions
    {
        #region IRuleBuilder<T, string>

        /// <summary>
        /// Validação específica de Cpf
        /// </summary>
        public static IRuleBuilderOptions<T, string> CpfValid<T>(
            this IRuleBuilder<T, string> ruleBuilder)
        {
            var message = ValidatorMessages.GetPropertyInvalid("CPF");
            return ruleBuilder.Must(x => Validate.IsValidCpf(x)).WithMessage(message);
        }

        /// <summary>
        /// Validação específica de Cnpj
        /// </summary>
        public static IRuleBuilderOptions<T, string> CnpjValid<T>(
            this IRuleBuilder<T, string> ruleBuilder)
        {
            var message = ValidatorMessages.GetPropertyInvalid("CNPJ");
            return ruleBuilder.Must(x => Validate.IsValidCnpj(x)).WithMessage(message);
        }

        /// <summary>
        /// Validação específica de Pis
        /// </summary>
        public static IRuleBuilderOptions<T, string> PisValid<T>(
            this IRuleBuilder<T, string> ruleBuilder)
        {
            var message = ValidatorMessages.GetPropertyInvalid("PIS");
            return ruleBuilder.Must(x => Validate.IsValidPis(x)).WithMessage(message);
        }

        /// <summary>
        /// Validação específica de Ip
        /// </summary>
        public static IRuleBuilderOptions<T, string> IpValid<T>(
            this IRuleBuilder<T, string> ruleBuilder)
        {
            var message = ValidatorMessages.GetPropertyInvalid("IP");
            return ruleBuilder.Must(x => Validate.IsValidIp(x)).WithMessage(message);
        }

        /// <summary>
        /// Validação específica de string
        /// </summary>
        public static IRuleBuilderOptions<T, string> StringValid<T>(
            this IRuleBuilder<T, string> ruleBuilder,
            Func<string, bool> validator,
            string propertyName = null)
        {
            // With no propertyName the message is built from null; the result depends on
            // ValidatorMessages.GetPropertyInvalid.
            var message = ValidatorMessages.GetPropertyInvalid(propertyName);
            // The validator is called with the raw string, which may be null, so it must handle
            // null itself.
            return ruleBuilder.Must(x => validator(x)).WithMessage(message);
        }
        #endregion

        #region IRuleBuilder<T, bool>

        /// <summary>
        /// Validação específica de true
        /// </summary>
        public static IRuleBuilderOptions<T, bool> IsTrue<T>(
            this IRuleBuilder<T, bool> ruleBuilder)
        {
            return ruleBuilder.Must(x => x).WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Validação específica de false
        /// </summary>
        public static IRuleBuilderOptions<T, bool> IsFalse<T>(
            this IRuleBuilder<T, bool> ruleBuilder)
        {
            // Must receives the value as a plain bool, so no null case applies.
            return ruleBuilder.Must(x => x == false).WithMessage("'{PropertyName}' inválido.");
        }

        #endregion

        #region IRuleBuilder<T, DateTime>

        /// <summary>
        /// Validação específica de date
        /// </summary>
        public static IRuleBuilderOptions<T, DateTime> DateValid<T>(
            this IRuleBuilder<T, DateTime> ruleBuilder)
        {
            // Both bounds are inclusive; a default(DateTime) passes only if DateHelper.MinValue is
            // not later than DateTime.MinValue.
            return ruleBuilder.Must(x => x >= DateHelper.MinValue && x <= DateHelper.MaxValue)
                .WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Validação específica de date nullable
        /// </summary>
        public static IRuleBuilderOptions<T, DateTime?> DateValid<T>(
            this IRuleBuilder<T, DateTime?> ruleBuilder)
        {
            // For a null date the lower bound is skipped, and GetValueOrDefault yields
            // DateTime.MinValue, which is always <= MaxValue, so null always passes.
            return ruleBuilder.Must(x => (x == null || x >= DateHelper.MinValue) && x.GetValueOrDefault() <= DateHelper.MaxValue)
                .WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Validação de data de base
        /// </summary>
        public static IRuleBuilderOptions<T, DateTime> DateBaseValid<T>(
            this IRuleBuilder<T, DateTime> ruleBuilder)
        {
            return ruleBuilder.Must(x => x >= DateHelper.MinBase && x <= DateHelper.MaxBase)
                .WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Validação de data de base nullable
        /// </summary>
        public static IRuleBuilderOptions<T, DateTime?> DateBaseValid<T>(
            this IRuleBuilder<T, DateTime?> ruleBuilder)
        {
            // Null passes the same way: the lower check is skipped and DateTime.MinValue is always
            // <= MaxBase.
            return ruleBuilder.Must(x => (x == null || x >= DateHelper.MinBase) && x.GetValueOrDefault() <= DateHelper.MaxBase)
                .WithMessage("'{PropertyName}' inválido.");
        }
        #endregion

        #region IRuleBuilder<T, TProperty>

        /// <summary>
        /// Regra de validação entre propriedades
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> Valid<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            Func<T, TProperty, bool> predicate)
        {
            // The predicate receives the whole instance as well as the property value, which
            // allows rules that compare properties.
            return ruleBuilder.Must(predicate).WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Regra de validação específica
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> Valid<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            Func<TProperty, bool> predicate)
        {
            return ruleBuilder.Must(predicate).WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Valida uma propriedade para IValidation genérico
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="ruleSetName">Ruleset usado para resolver o validator (opcional)</param>
        public static IRuleBuilderOptions<T, TProperty> ValidValidator<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            string ruleSetName = null)
        {
            // The validator is resolved once, when the rule is built, not on each validation; a
            // registration added later is not seen by this rule.
            var validator = IoC.TryResolve<IValidation<TProperty>>();
            return ruleBuilder.ValidValidator(validator, ruleSetName);
        }

        /// <summary>
        /// Valida uma propriedade
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="validator">Validator usado</param>
        /// <param name="ruleSetName">Ruleset usado no validator (opcional)</param>
        public static IRuleBuilderOptions<T, TProperty> ValidValidator<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            IValidation<TProperty> validator,
            string ruleSetName = null)
        {
            // The validator may be null when it came from IoC.TryResolve; the null check makes the
            // rule fail rather than throw, so an unregistered validator always reports the
            // property invalid.
            return ruleBuilder.Must(x => validator.IsNotNull() && validator.IsValid(x, ruleSetName))
                .WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Valida uma collection de propriedades para IValidation genérico
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="ruleSetName">Ruleset usado para resolver o validator (opcional)</param>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> ValidValidator<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            string ruleSetName = null)
            where TProperty : IEntity
        {
            // Resolved once at rule-building time; a null result makes every validation of this
            // rule fail.
            var validator = IoC.TryResolve<IValidation<TProperty>>();
            return ruleBuilder.ValidValidator(validator, ruleSetName);
        }

        /// <summary>
        /// Valida uma collection de propriedades
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="validator">Validator usado</param>
        /// <param name="ruleSetName">Ruleset usado no validator (opcional)</param>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> ValidValidator<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            IValidation<TProperty> validator,
            string ruleSetName = null)
            where TProperty : IEntity
        {
            // The collection is passed as IEnumerable<TProperty> so the collection overload of
            // IsValid is chosen instead of the single-item one.
            return ruleBuilder.Must(x => validator.IsNotNull() && validator.IsValid((IEnumerable<TProperty>)x, ruleSetName))
                .WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Usa um validator para uma única propriedade baseado em métodos genéricos
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        public static IRuleBuilderOptions<T, TProperty> SetValidator<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder)
        {
            // Unlike ValidValidator, a null result here is not guarded; the overload below reads
            // validator.Validator directly.
            var validator = IoC.TryResolve<IValidation<TProperty>>();
            return ruleBuilder.SetValidator(validator);
        }

        /// <summary>
        /// Usa um validator para uma única propriedade
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="validator">IValidation usado</param>
        public static IRuleBuilderOptions<T, TProperty> SetValidator<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            IValidation<TProperty> validator)
        {
            // Reads validator.Validator, so validator must not be null.
            return ruleBuilder.SetValidator(validator.Validator);
        }

        /// <summary>
        /// Usa um validator para uma collection de um property
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        public static IRuleBuilderOptions<T, IEnumerable<TProperty>> SetValidator<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder)
        {
            // Resolved once at rule-building time and handed to the overload below, which reads
            // validator.Validator.
            var validator = IoC.TryResolve<IValidation<TProperty>>();
            return ruleBuilder.SetValidator(validator);
        }

        /// <summary>
        /// Usa um validator para uma collection de um property
        /// </summary>
        /// <param name="ruleBuilder">Rule builder</param>
        /// <param name="validator">IValidation usado</param>
        public static IRuleBuilderOptions<T, IEnumerable<TProperty>> SetValidator<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            IValidation<TProperty> validator)
        {
            // Each element of the collection is validated separately by the inner FluentValidation
            // validator, with failures reported per element.
            return ruleBuilder.ForEach(x => x.SetValidator(validator.Validator));
        }

        /// <summary>
        /// Regra de validação baseada em valor de tabela de link
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> LinkNotEmpty<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder,
            Func<TProperty, bool> predicate)
        {
            return ruleBuilder.Must(predicate).WithMessage("'{PropertyName}' inválido.");
        }

        /// <summary>
        /// Regra de validação baseada em valor de tabela de link
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> LinkNotEmpty<T, TProperty>(
            this IRuleBuilder<T, TProperty> ruleBuilder)
            where TProperty : IEntity
        {
            // An entity counts as defined only when it is not null and its Id is positive; Id 0 or
            // negative fails.
            return ruleBuilder
                .Must(x => x.IsNotNull() && x.Id > 0)
                .WithMessage("'{PropertyName}' deve ser definido.");
        }
        #endregion

        #region IRuleBuilder<T, ICollection<TProperty>>

        /// <summary>
        /// Elementos da collection devem ser unicos de acordo coom a property especificada
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Unique<T, TProperty, TKey>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            Func<TProperty, TKey> keySelector)
            where TProperty : IEntity
        {
            // Uniqueness is judged by keySelector only; two items with different content but equal
            // keys count as duplicates.
            return ruleBuilder
                .Must(x => x.Unique(keySelector))
                .WithMessage("'{PropertyName}' duplicado(s)");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges decimais sem ter intervalo (mínimo a 1)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> DecimalRangeNotEmpty<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            decimal incrementValue = 1)
            where TProperty : IEntity, IDecimalRange
        {
            // The rule fails when HasDecimalRangeEmpty finds a gap; incrementValue is passed
            // through as the step expected between one range and the next.
            return ruleBuilder
                .Must(x => !x.HasDecimalRangeEmpty(incrementValue))
                .WithMessage("'{PropertyName}' com intervalo(s) não especificado(s) entre as faixas.");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges decimais unicos, ou seja, (10 a 20) e também (20.1 a 25)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> UniqueDecimalRange<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder)
            where TProperty : IEntity, IDecimalRange
        {
            return ruleBuilder
                .Must(x => x.UniqueDecimalRange())
                .WithMessage("'{PropertyName}' duplicado(s)");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges de datas sem ter intervalo (mínimo a 1 dia)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> DateRangeNotEmpty<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            int incrementDays = 1)
            where TProperty : IEntity, IDateRange
        {
            // incrementDays is passed through as the step expected between consecutive date
            // ranges; the default is 1.
            return ruleBuilder
                .Must(x => !x.HasDateRangeEmpty(incrementDays))
                .WithMessage("'{PropertyName}' com intervalo(s) não especificado(s) entre os períodos.");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges de datas unicos, ou seja, (01/01/2000 a 10/01/2000) e também (12/01/2000 a 15/01/2000)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> UniqueDateRange<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder)
            where TProperty : IEntity, IDateRange
        {
            return ruleBuilder
                .Must(x => x.UniqueDateRange())
                .WithMessage("'{PropertyName}' duplicado(s)");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges de datas sem ter intervalo (mínimo a 1 minuto)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> TimeRangeNotEmpty<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            int incrementMinutes = 60)
            where TProperty : IEntity, ITimeRange
        {
            // incrementMinutes is passed through as the step expected between consecutive time
            // ranges.
            return ruleBuilder
                .Must(x => !x.HasTimeRangeEmpty(incrementMinutes))
                .WithMessage("'{PropertyName}' com intervalo(s) não especificado(s) entre os períodos.");
        }

        /// <summary>
        /// Elementos da collection devem estar com os ranges de horas unicos, ou seja, (10:00 a 11:00) e também (11:00 a 11:05)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> UniqueTimeRange<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder)
            where TProperty : IEntity, ITimeRange
        {
            return ruleBuilder
                .Must(x => x.UniqueTimeRange())
                .WithMessage("'{PropertyName}' duplicado(s)");
        }

        /// <summary>
        /// Define a validação Any da collection (tem no mínimo 1 registro)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Any<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder)
            where TProperty : IEntity
        {
            var message = "'{PropertyName}' inválido.";
            return ruleBuilder
                .Must(x => x.GetItems().Any())
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação Any da collection com filtro de acordo com o predicate (tem no mínimo 1 registro)
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Any<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            Func<TProperty, bool> predicate)
            where TProperty : IEntity
        {
            var message = "'{PropertyName}' inválido.";
            return ruleBuilder
                .Must(x => x.GetItems().Any(predicate))
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação de contagem exata da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Count<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder, decimal count)
            where TProperty : IEntity
        {
            // Count is decimal, so a fractional count such as 2.5 can never equal an integer item
            // count and always fails.
            var message = ValidatorMessages.GetCountInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count() == count)
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação de contagem exata com filtro de acordo com o predicate da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Count<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            Func<TProperty, bool> predicate, decimal count)
            where TProperty : IEntity
        {
            var message = ValidatorMessages.GetCountInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count(predicate) == count)
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação de contagem máxima da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Max<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder, decimal count)
            where TProperty : IEntity
        {
            // Inclusive: with count 3, three items pass and four fail.
            var message = ValidatorMessages.GetMaxInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count() <= count)
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação de contagem máxima com filtro de acordo com o predicate da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Max<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            Func<TProperty, bool> predicate, decimal count)
            where TProperty : IEntity
        {
            var message = ValidatorMessages.GetMaxInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count(predicate) <= count)
                .WithMessage(message);
        }
        /// <summary>
        /// Define a validação de contagem mínima da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Min<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder, decimal count)
            where TProperty : IEntity
        {
            // Inclusive: with count 2, two items pass and one fails.
            var message = ValidatorMessages.GetMinInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count() >= count)
                .WithMessage(message);
        }

        /// <summary>
        /// Define a validação de contagem mínima com filtro de acordo com o predicate da collection
        /// </summary>
        public static IRuleBuilderOptions<T, ICollection<TProperty>> Min<T, TProperty>(
            this IRuleBuilder<T, ICollection<TProperty>> ruleBuilder,
            Func<TProperty, bool> predicate, decimal count)
            where TProperty : IEntity
        {
            var message = ValidatorMessages.GetMinInvalid(count);
            return ruleBuilder
                .Must(x => x.GetItems().Count(predicate) >= count)
                .WithMessage(message);
        }
        #endregion
    }
}
