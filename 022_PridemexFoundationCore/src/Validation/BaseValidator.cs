/*
 * Wraps one FluentValidation validator so that subclasses declare rules through RuleFor,
 * RuleForEach, When, Unless, RuleSet and Custom, all registered on that single instance before
 * Validate or ValidateThrow runs. Validate turns each failure into an Alerta message of a Result.
 * ValidateThrow raises ValidatorException instead, which BuilderResult.AddErro turns back into
 * Alerta messages.
 */
using System;
using Pridemex.NewFramework;
using System.Collections.Generic;
using System.Linq.Expressions;
using FluentValidation;
using FluentValidation.Results;

namespace Pridemex.Foundation.Core.Validation
{
    public class BaseValidator
    {
    }

    public class BaseValidator<T> : BaseValidator, IGlobalBag, IGlobalBag<GlobalState>, IValidation<T>
    {
        private readonly CustomValidator<T> _validator;

        public GlobalState Global
        {
            get { return GlobalState.Current; }
        }

        public IValidator<T> Validator
        {
            get { return _validator; }
        }

        public BaseValidator()
        {
            _validator = new CustomValidator<T>();
            // This validator-level cascade setting makes each rule chain stop at its first failing
            // check.
            _validator.CascadeMode = CascadeMode.StopOnFirstFailure;
        }

        /// <summary>
        /// Any object can name a rule set, converted to text with AsString.
        /// </summary>
        public void RuleSet(object value, Action action)
        {
            _validator.RuleSet(value.AsString(), action);
        }

        public IRuleBuilderInitial<T, TProperty> RuleFor<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            return _validator.RuleFor(expression);
        }

        public Result Validate(T instance, string ruleSetName = null)
        {
            ruleSetName = ValidatorHelper.GetRuleSetName(ruleSetName);
            // The cast picks the overload that takes a selector and rule-set names. The null
            // selector leaves the choice of rules to the rule-set name.
            var valResult = _validator.Validate(instance, (FluentValidation.Internal.IValidatorSelector)null, ruleSetName);
            var result = new Result();
            var msgs = valResult.GetMessages();
            foreach (var msg in msgs)
            {
                // Every failure becomes an Alerta, so no failures yields a Result with no
                // messages.
                result.AddMensagem(new ResultMessage(EnumTipoResultado.Alerta, msg));
            }
            return result;
        }

        public void ValidateThrow(T instance, string ruleSetName = null)
        {
            ruleSetName = ValidatorHelper.GetRuleSetName(ruleSetName);
            var valResult = _validator.Validate(instance, (FluentValidation.Internal.IValidatorSelector)null, ruleSetName);
            if (valResult.Errors.HasItems())
            {
                throw new ValidatorException(valResult);
            }
        }

        public IRuleBuilderInitialCollection<T, TProperty> RuleForEach<TProperty>(Expression<Func<T, IEnumerable<TProperty>>> expression)
        {
            return _validator.RuleForEach(expression);
        }

        public void Unless(Func<T, bool> predicate, Action action)
        {
            _validator.Unless(predicate, action);
        }

        public void When(Func<T, bool> predicate, Action action)
        {
            _validator.When(predicate, action);
        }

        /// <summary>
        /// A null return or empty message means the object passes. Otherwise one failure is
        /// recorded under the property name "Objeto", which has no dot, so GetMessage shows the
        /// bare message.
        /// </summary>
        public void Custom(Func<T, ValidatorFailure> customValidator)
        {
            _validator.RuleFor(x => x).Custom((x, context) =>
            {
                var invalidRule = customValidator(x);
                if (invalidRule.IsNull() || invalidRule.Message.IsEmpty()) return;
                context.AddFailure(new ValidationFailure("Objeto", invalidRule.Message));
            });
        }
    }
}
