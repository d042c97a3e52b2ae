/*
 * Exposes a FluentValidation IValidator for T alongside rule-building methods: RuleFor,
 * RuleForEach, RuleSet, When and Unless. Validate returns a Result, and ValidateThrow has no
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FluentValidation;

namespace Pridemex.Foundation.Core.Validation
{
    /// <summary>
    /// Interface Validation para um tipo T.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IValidation<T>
    {
        IValidator<T> Validator { get; }

        void RuleSet(object value, Action action);

        IRuleBuilderInitial<T, TProperty> RuleFor<TProperty>(Expression<Func<T, TProperty>> expression);

        IRuleBuilderInitialCollection<T, TProperty> RuleForEach<TProperty>(
            Expression<Func<T, IEnumerable<TProperty>>> expression);

        /// <summary>
        /// ruleSetName defaults to null, so callers may leave it out.
        /// </summary>
        Result Validate(T instance, string ruleSetName = null);

        void ValidateThrow(T instance, string ruleSetName = null);

        void Unless(Func<T, bool> predicate, Action action);

        void When(Func<T, bool> predicate, Action action);
    }
}
