/*
 * Validates objects and sequences, and turns FluentValidation failures into messages. A validator
 * is obtained in one of three ways: resolved from the IoC container, passed in, or created by
 * Reflector from a TValidator type argument. Sequence overloads validate every item and either AND
 * the booleans or join each item's Result into one. The single-value Validate detects sequence
 * types that have no registered validator and reroutes them through reflection to the sequence
 * overload.
 */
using System;
using System.Linq;
using Pridemex.NewFramework;
using FluentValidation.Results;
using Pridemex.Foundation.Core.Validation;
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    public static class ValidatorExtensions
    {
        public static string GetMessage(this ValidationFailure error)
        {
            var split = error.PropertyName.SplitWith(".");
            // Only the first segment of a dotted property path prefixes the message, so
            // "Address.Street" with "Required" gives "Address: Required"; a single-segment name
            // gives the bare message.
            return split.Count() == 1 ? error.ErrorMessage : "{0}: {1}".FormatWith(split.FirstOrDefault(), error.ErrorMessage);
        }

        public static IEnumerable<string> GetMessages(this IEnumerable<ValidationFailure> errors)
        {
            return errors.Select(x => x.GetMessage());
        }

        public static IEnumerable<string> GetMessages(this ValidationResult result)
        {
            return result.Errors.GetMessages();
        }

        public static string GetMessage(this ValidationResult result)
        {
            return result.GetMessages().JoinWith(" ");
        }

        public static bool IsValid<T>(this IValidation<T> validator, T instance, string ruleSetName = null)
        {
            // This goes through Validate(validator), so a null validator yields an empty Result,
            // and that Result's IsSucesso decides the answer.
            return instance.Validate(validator, ruleSetName).IsSucesso;
        }

        public static bool IsValid<T>(this IValidation<T> validator, IEnumerable<T> values, string ruleSetName = null)
        {
            var valid = true;
            foreach (var x in values)
            {
                // &= does not short-circuit, so every item is validated even after a failure; an
                // empty sequence returns true.
                valid &= validator.IsValid(x, ruleSetName);
            }
            return valid;
        }

        public static bool IsValid<T>(this IEnumerable<T> values, string ruleSetName = null)
        {
            var valid = true;
            foreach (var x in values)
            {
                // Each item resolves its own validator from the container.
                valid &= x.IsValid(ruleSetName);
            }
            return valid;
        }

        public static bool IsValid<T>(this T instance, string ruleSetName = null)
        {
            var validator = IoC.TryResolve<IValidation<T>>();
            // Unlike Validate, an unregistered type counts as invalid, because a null validator
            // returns false here.
            return validator.IsNotNull() && validator.IsValid(instance, ruleSetName);
        }

        public static bool IsValid<TValidator, T>(this IEnumerable<T> values, string ruleSetName = null) where TValidator : IValidation<T>
        {
            var valid = true;
            foreach (var x in values)
            {
                // Each item gets a fresh TValidator through the single-instance overload.
                valid &= x.IsValid<TValidator, T>(ruleSetName);
            }
            return valid;
        }

        public static bool IsValid<TValidator, T>(this T instance, string ruleSetName = null) where TValidator : IValidation<T>
        {
            var validator = Reflector.CreateInstance<TValidator>();
            return validator.IsValid(instance, ruleSetName);
        }

        public static Result Validate<T>(this IEnumerable<T> values, string ruleSetName = null)
        {
            var result = new Result();
            foreach (var x in values)
            {
                var localResult = x.Validate(ruleSetName);
                // Results from all items are merged, so failures across the whole sequence
                // accumulate; an empty sequence returns a new Result.
                result.Join(localResult);
            }
            return result;
        }

        public static Result Validate<T>(this T value, string ruleSetName = null)
        {
            var validator = IoC.TryResolve<IValidation<T>>();
            // typeof(T) is searched for an IEnumerable<> interface only when no validator is
            // registered and the value is non-null. A List<Foo> argument binds here with T =
            // List<Foo> rather than to the sequence overload, so its items are then validated one
            // by one. The search uses the static type, and a string also matches as
            // IEnumerable<char>.
            var sequenceType = validator.IsNotNull() || value == null ? null : typeof(T).GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (sequenceType != null)
                return ValidateItems(value, sequenceType.GetGenericArguments()[0], ruleSetName);
            return value.Validate(validator, ruleSetName);
        }

        private static Result ValidateItems(object values, Type itemType, string ruleSetName)
        {
            // Picks the single-type-parameter Validate whose first parameter is IEnumerable<>,
            // that is Validate<T>(IEnumerable<T>, string); the TValidator overloads are excluded
            // by their two generic arguments.
            var method = typeof(ValidatorExtensions).GetMethods().First(m => m.Name == "Validate"
                && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                && m.GetParameters()[0].ParameterType.IsGenericType
                && m.GetParameters()[0].ParameterType.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            // Because the call goes through reflection, an exception thrown by a validator arrives
            // wrapped in a TargetInvocationException.
            return (Result)method.MakeGenericMethod(itemType).Invoke(null, new object[] { values, ruleSetName });
        }

        public static Result Validate<T>(this T value, IValidation<T> validator, string ruleSetName = null)
        {
            // A missing validator yields an empty Result instead of failing.
            return validator.IsNotNull() ? validator.Validate(value, ruleSetName) : new Result();
        }

        public static Result Validate<TValidator, T>(this IEnumerable<T> values, string ruleSetName = null) where TValidator : IValidation<T>
        {
            var result = new Result();
            foreach (var x in values)
            {
                var localResult = x.Validate<TValidator, T>(ruleSetName);
                result.Join(localResult);
            }
            return result;
        }

        public static Result Validate<TValidator, T>(this T instance, string ruleSetName = null) where TValidator : IValidation<T>
        {
            var validator = Reflector.CreateInstance<TValidator>();
            // A new validator is created on every call, so the sequence overload builds one per
            // item.
            return validator.Validate(instance, ruleSetName);
        }

        public static void ValidateThrow<T>(this IEnumerable<T> list, string ruleSetName = null)
        {
            foreach (var t in list)
            {
                // If an item's ValidateThrow throws, the loop stops there and later items are not
                // checked.
                t.ValidateThrow(ruleSetName);
            }
        }

        public static void ValidateThrow<T>(this T instance, string ruleSetName = null)
        {
            // The validator is obtained with Resolve here, whereas the IsValid and Validate paths
            // use TryResolve.
            var validator = IoC.Resolve<IValidation<T>>();
            validator.ValidateThrow(instance, ruleSetName);
        }


        public static void ValidateThrow<TValidator, T>(this IEnumerable<T> list, string ruleSetName = null) where TValidator : IValidation<T>
        {
            foreach (var t in list)
            {
                t.ValidateThrow<TValidator, T>(ruleSetName);
            }
        }

        public static void ValidateThrow<TValidator, T>(this T instance, string ruleSetName = null) where TValidator : IValidation<T>
        {
            // A validator is created per instance, so the list overload builds one for each item.
            var validator = Reflector.CreateInstance<TValidator>();
            validator.ValidateThrow(instance, ruleSetName);
        }
    }
}
