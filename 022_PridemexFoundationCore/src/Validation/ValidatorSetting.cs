/*
 * Sets FluentValidation's global options, so Init must run before validators are used. Rule chains
 * stop at the first failure, and the property names shown in messages come from GetName.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Pridemex.Foundation.Core.Validation
{
    using FluentValidation;
    using Pridemex.NewFramework;

    public static class ValidatorSetting
    {
        public static void Init()
        {
            ValidatorOptions.CascadeMode = CascadeMode.StopOnFirstFailure;
            ValidatorOptions.PropertyNameResolver += GetName;
        }

        private static string GetName(Type type, MemberInfo member, LambdaExpression expression)
        {
            string name;

            if (member.IsNotNull())
            {
                name = member.GetDescription();

                if (name.IsEmpty())
                {
                    name = member.Name;
                }
            }
            else
            {
                // A fixed label is used when no member is passed.
                name = "CAMPO";
            }

            return name;
        }
    }
}
