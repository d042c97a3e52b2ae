/*
 * Guard helpers that throw when an argument fails a check. The NotNull overloads throw
 * ArgumentNullException for null references or empty nullables, while NotFound, Must, NotMust and
 * NotEmpty throw ArgumentException with a message. The methods return nothing and keep no state,
 * so callers put them at the top of a method and rely on the throw to stop execution.
 */
using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Ajuda na verificação para os parametros.
    /// </summary>
    public static class Check
    {
        public static void NotNull<T>(T value)
            where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
        }

        public static void NotNull<T>(T value, string parameterName)
            where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Overload for nullable value types: because of the struct constraint, a null int? binds
        /// here rather than to the class overload.
        /// </summary>
        public static void NotNull<T>(T? value)
            where T : struct
        {
            if (!value.HasValue)
            {
                throw new ArgumentNullException();
            }
        }

        public static void NotNull<T>(T? value, string parameterName)
            where T : struct
        {
            if (value.IsNull())
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Runs the same null test as NotNull but raises ArgumentException, so callers can tell a
        /// missing lookup result from a missing argument.
        /// </summary>
        public static void NotFound<T>(T value)
            where T : class
        {
            if (value == null)
            {
                throw new ArgumentException("Argument not found.");
            }
        }

        public static void NotFound<T>(T value, string parameterName)
            where T : class
        {
            if (value == null)
            {
                string message = string.Format("{0} not found.", parameterName);
                throw new ArgumentException(message);
            }
        }

        public static void Must(bool condition, string message)
        {
            if (condition == false)
            {
                throw new ArgumentException(message);
            }
        }

        public static void NotMust(bool condition, string message)
        {
            if (condition)
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// A null value fails without calling match, so match never receives null; a predicate that
        /// returns false also throws.
        /// </summary>
        public static void Must<T>(this T value, Func<T, bool> match, string message)
            where T : class
        {
            if (value == null || match(value) == false)
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// The predicate is inverted, but a null value still throws, so both null and a matching
        /// value are rejected.
        /// </summary>
        public static void NotMust<T>(T value, Func<T, bool> match, string message)
            where T : class
        {
            if (value == null || match(value))
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Throws for both null and "". The parameterName argument becomes the exception message,
        /// not its ParamName.
        /// </summary>
        public static void NotEmpty(string value, string parameterName)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(parameterName);
            }
        }
    }
}
