using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// A set of extension methods for System.Type objects.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Encapsulates a method that determines whether a type is enumerable.
        /// </summary>
        public static bool IsEnumerable(this Type value)
        {
            // Strings implement IEnumerable of char, so they are excluded explicitly; a string is
            // treated here as a single value, not a sequence.
            return value.IsAssignableTo(typeof(IEnumerable)) && !value.IsString();
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is a Generic Collection.
        /// </summary>
        public static bool IsCollection(this Type value)
        {
            Check.NotNull(value);

            Type elementType;
            return value.IsCollection(out elementType);
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is a Generic Collection.
        /// </summary>
        public static bool IsCollection(this Type value, out Type elementType)
        {
            Check.NotNull(value);

            // Arrays implement ICollection<T> too, but they are reported as non-collections; the
            // out parameter then falls back to the type itself.
            elementType = value.TryGetElementType(typeof(ICollection<>));
            if (elementType.IsNull() || value.IsArray)
            {
                elementType = value;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the specified type is base of the type.
        /// </summary>
        public static bool IsBaseOfType(this Type value, Type checkingType)
        {
            // Walks the BaseType chain up to, but not including, object, so IsBaseOfType(x,
            // typeof(object)) is always false. Interfaces have a null BaseType, which the null
            // check handles.
            while (value != typeof(object))
            {
                if (value.IsNull())
                    break;

                // The type itself counts as matching, so IsBaseOfType(t, t) is true.
                if (value.Equals(checkingType))
                    return true;

                value = value.BaseType;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the type is void.
        /// </summary>
        public static bool IsVoid(this Type value)
        {
            return value.Equals(typeof(void));
        }

        /// <summary>
        /// Determines whether the type is string.
        /// </summary>
        public static bool IsString(this Type value)
        {
            return value.Equals(typeof(string));
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is a value type.
        /// </summary>
        public static bool IsValueType(this Type value)
        {
            return value.IsValueType || value.IsArray || value.IsString();
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is a nullable
        /// </summary>
        public static bool IsNullable(this Type value)
        {
            return Nullable.GetUnderlyingType(value) != null;
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is compatible with another
        /// </summary>
        public static bool IsAssignableTo<T>(this Type value)
        {
            return value.IsAssignableTo(typeof(T));
        }

        /// <summary>
        /// Encapsulates a method that determines whether a type is compatible with another
        /// </summary>
        public static bool IsAssignableTo(this Type value, Type checkingType)
        {
            return checkingType.IsAssignableFrom(value);
        }

        /// <summary>
        /// Retrieves the type from a collection specified with generic
        /// </summary>
        public static Type TryGetElementType(this Type type, int index = 0)
        {
            Check.NotNull(type);

            Type result = null;
            // An open generic definition has only placeholder parameters, so it yields null rather
            // than a placeholder type.
            if (!type.IsGenericTypeDefinition)
            {
                var arguments = type.GetGenericArguments();
                if (arguments.Count() > index)
                {
                    result = arguments.ElementAtOrDefault(index);
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves the type from a collection specified with generic
        /// </summary>
        public static Type TryGetElementType(this Type type, Type interfaceOrBaseType)
        {
            Check.NotNull(type);
            Check.NotNull(interfaceOrBaseType);

            Type result = null;
            if (!type.IsGenericTypeDefinition)
            {
                // SingleOrDefault throws when more than one closed form matches, for example a
                // class implementing both ICollection<int> and ICollection<string>.
                var genericType = type.GetGenericTypeImplementations(interfaceOrBaseType)
                                      .SingleOrDefault();
                if (genericType.IsNotNull())
                {
                    result = genericType.GetGenericArguments().FirstOrDefault();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the generic type implementations.
        /// </summary>
        public static IEnumerable<Type> GetGenericTypeImplementations(this Type type, Type interfaceOrBaseType)
        {
            Check.NotNull(type);
            Check.NotNull(interfaceOrBaseType);

            if (!type.IsGenericTypeDefinition)
            {
                // Interface definitions are searched among the implemented interfaces and class
                // definitions among the base chain. The type itself is added so that List<int>
                // matches List<>.
                var baseTypes = !interfaceOrBaseType.IsInterface ? type.GetBaseTypes() : type.GetInterfaces();
                return baseTypes.Union(new[] { type })
                                .Where(t => t.IsGenericType &&
                                            t.GetGenericTypeDefinition() == interfaceOrBaseType);
            }

            return Enumerable.Empty<Type>();
        }

        /// <summary>
        /// Gets the base types from a type.
        /// </summary>
        public static IEnumerable<Type> GetBaseTypes(this Type type)
        {
            Check.NotNull(type);

            // Starts at the first base, so the type itself is never yielded.
            type = type.BaseType;
            while (type.IsNotNull())
            {
                yield return type;
                type = type.BaseType;
            }
        }
    }
}
