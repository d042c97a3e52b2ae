using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// A set of extension methods for value object.
    /// </summary>
    public static class ValueTypeExtensions
    {
        /// <summary>
        /// Performs a deep copy of an object.
        /// </summary>
        public static T Clone<T>(this T source)
        {
            var target = default(T);
            // Uses the runtime type when one is available, so a derived instance held as a base T
            // is still copied as the derived type.
            var sourceType = Reflector.GetType(source) ?? typeof(T);
            if (sourceType.IsSerializable)
            {
                // Short Pratical Way, but without properties validations
                if (source.IsNull())
                    return default(T);

                var formatter = new BinaryFormatter();
                using (var ms = new System.IO.MemoryStream())
                {
                    formatter.Serialize(ms, source);

                    // The stream has to be rewound after Serialize, or Deserialize would start
                    // reading at the end.
                    ms.SeekToBegin();
                    return (T)formatter.Deserialize(ms);
                }
            }

            // Without [Serializable], only what CopyProperties copies reaches the new instance.
            target = Reflector.CreateInstance<T>(sourceType);
            if (target.IsNotNull())
            {
                target.CopyProperties(source);
            }

            return target;
        }

        /// <summary>
        /// Converts an object to parameters array object.
        /// </summary>
        /// <remarks>
        /// A way to perform combining values and arrays into a single array.
        /// </remarks>
        public static object[] IntoParams<T>(this T value)
        {
            // Every element is boxed to object, so one value or a whole sequence becomes a
            // params-ready array.
            return ((object)value).IntoEnumerable().ToArray<object>();
        }

        /// <summary>
        /// Converts an object to array object.
        /// </summary>
        public static T[] IntoArray<T>(this T value)
        {
            return value.IntoEnumerable().ToArray();
        }

        /// <summary>
        /// Converts an object to a generic enumerable object.
        /// If the input is an enumerable, it will be consumed as source enumerable.
        /// </summary>
        public static IEnumerable<T> IntoEnumerable<T>(this T value)
        {
            var data = Enumerable.Empty<T>();
            if (value.IsNotNull())
            {
                var type = value.GetType();

                // Convert from enumerable
                if (type.IsEnumerable())
                {
                    // Cast<T> is lazy and throws on enumeration when an element is not a T. The
                    // source sequence is not copied.
                    data = value.CastAs<IEnumerable>().Cast<T>();
                    return data;
                }

                // Convert from any other kind or object
                var list = new List<T> { value };
                data = list;
            }

            return data;
        }

        /// <summary>
        /// Guarantees a base instance if the given value is null.
        /// </summary>
        /// <remarks>
        /// If the object is a class that has no parameterless constructor, will be not possible to instantiate.
        /// Thus, ensures that you has a parameterless constructor or initialize with ServiceLocator.
        /// </remarks>
        public static T EnsureNotNull<T>(this T value)
        {
            return value.IsNotNull() ? value : Reflector.ForceInstance<T>();
        }

        /// <summary>
        /// Converts a simple type value into the compatible nullable value.
        /// </summary>
        public static T? ToNullable<T>(this T value)
            where T : struct
        {
            // The type's default value maps to null, so 0 becomes null for an int.
            return value.IsDefault() ? default(T?) : new System.Nullable<T>(value);
        }
    }
}
