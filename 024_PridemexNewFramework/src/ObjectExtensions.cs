using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pridemex.NewFramework;

/// <summary>
/// ObjectExtensions
/// </summary>
public static class ObjectExtensions
{
    /// <summary>
    /// Determines whether the specified value equals to any of in values.
    /// </summary>
    /// <typeparam name="T">The type value.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="values">The values.</param>
    /// <returns>Boolean</returns>
    public static bool EqualsAny<T>(this T value, params T[] values)
    {
        // Array.IndexOf uses the element type's default equality. A null values array gives false,
        // so EqualsNone returns true for it.
        return values.IsNotNull() && Array.IndexOf(values, value) != -1;
    }

    /// <summary>
    /// Determines whether the specified value equals to any of in values.
    /// </summary>
    /// <typeparam name="T">The type value.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="values">The values.</param>
    /// <returns>Boolean</returns>
    public static bool EqualsNone<T>(this T value, params T[] values)
    {
        return !value.EqualsAny(values);
    }

    /// <summary>
    /// Converts to value of object to string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String</returns>
    public static string AsString(this object value)
    {
        return ConvertHelper.ToString(value);
    }

    /// <summary>
    /// Converts to value of object to int.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Int</returns>
    public static int AsInt(this object value)
    {
        return ConvertHelper.ToInt(value);
    }

    /// <summary>
    /// Converts to value of object to int.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Long</returns>
    public static long AsLong(this object value)
    {
        return ConvertHelper.ToLong(value);
    }

    /// <summary>
    /// Converts to value of object to decimal.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Non-floating decimal</returns>
    public static decimal AsDecimal(this object value)
    {
        return ConvertHelper.ToDecimal(value);
    }

    /// <summary>
    /// Converts the value to double.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Double</returns>
    public static double AsDouble(this object value)
    {
        return ConvertHelper.ToDouble(value);
    }

    /// <summary>
    /// Converts to value of object to DateTime.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>DateTime</returns>
    public static DateTime AsDateTime(this object value)
    {
        return ConvertHelper.ToDateTime(value);
    }

    /// <summary>
    /// Converts to value of object to byte.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>Byte</returns>
    public static byte AsByte(this object value)
    {
        return ConvertHelper.ToByte(value);
    }

    /// <summary>
    /// Converts to value of object to bool.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>bool</returns>
    public static bool AsBoolean(this object value)
    {
        return ConvertHelper.ToBoolean(value);
    }

    /// <summary>
    /// Convert a value to a type.
    /// </summary>
    /// <typeparam name="T">Any type.</typeparam>
    /// <param name="value">The object used to cast to.</param>
    /// <returns>Any type</returns>
    public static T ConvertTo<T>(this object value)
    {
        return ConvertHelper.ConvertTo<T>(value);
    }

    /// <summary>
    /// Convert a value to a type. Default value used to indicate an invalid value.
    /// </summary>
    /// <typeparam name="T">Any type.</typeparam>
    /// <param name="value">The object used to cast to.</param>
    /// <param name="defaultValue">The value to return on error.</param>
    /// <returns>Any type</returns>
    public static T ConvertTo<T>(this object value, T defaultValue)
    {
        return ConvertHelper.ConvertTo(value, defaultValue);
    }

    /// <summary>
    /// This method uses  'as' to cast. Convert a class to another class. It will throw an exception on error.
    /// </summary>
    /// <typeparam name="T">The convert to.</typeparam>
    /// <param name="obj">The object object.</param>
    /// <returns>The object's converted value.</returns>
    public static T CastAs<T>(this object obj)
        where T : class
    {
        return obj.CastAs<T>(null);
    }

    /// <summary>
    /// This method uses  'as' to cast. Convert a class to another class. Default value used to indicate an invalid value.
    /// </summary>
    /// <typeparam name="T">The convert to.</typeparam>
    /// <param name="obj">The object object.</param>
    /// <param name="defaultValue">The default value in case the object object convert fails.</param>
    /// <returns>The object's converted value.</returns>
    public static T CastAs<T>(this object obj, T defaultValue)
        where T : class
    {
        return obj is T cast ? cast : defaultValue;
    }

    /// <summary>
    /// Check if the type of an object is equal to T.
    /// </summary>
    /// <typeparam name="T">Type of T.</typeparam>
    /// <param name="obj">The object.</param>
    /// <returns>
    /// True if obj is of the same type as T, otherwise false.
    /// </returns>
    public static bool IsOfType<T>(this object obj)
    {
        return obj.IsOfType(typeof(T));
    }

    /// <summary>
    /// Check if the type of a object is equal to type.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <param name="type">The object type.</param>
    /// <returns>
    /// True if obj is of the same type as type, otherwise false.
    /// </returns>
    public static bool IsOfType(this object obj, Type type)
    {
        var objType = Reflector.GetType(obj);

        // Only an exact type match counts. Derived types and interfaces do not; use
        // IsOfTypeOrInherits or IsAssignableTo for those.
        return objType.IsNotNull() ? objType.Equals(type) : false;
    }

    /// <summary>
    /// Check if the type of a object is equal to T or inherits T.
    /// </summary>
    /// <typeparam name="T">Type of T.</typeparam>
    /// <param name="obj">The object.</param>
    /// <returns>
    /// True if obj is of the same type as T, or inherted from T, otherwise false.
    /// </returns>
    public static bool IsOfTypeOrInherits<T>(this object obj)
    {
        return obj.IsOfTypeOrInherits(typeof(T));
    }

    /// <summary>
    /// Check if the type of a object is equal to type or inherits type.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <param name="type">The object type.</param>
    /// <returns>
    /// True if obj is of the same type as type, or inherted from type, otherwise false.
    /// </returns>
    public static bool IsOfTypeOrInherits(this object obj, Type type)
    {
        var objType = Reflector.GetType(obj);

        // Walks up the base types until a match is found. Interfaces are never matched. The loop
        // ends at object, whose BaseType is null.
        while (true)
        {
            if (objType.IsNull())
            {
                return false;
            }

            if (objType.Equals(type))
            {
                return true;
            }

            // Guards against a type that is its own base, so the walk cannot loop forever.
            if (objType == objType.BaseType)
            {
                return false;
            }
            else
            {
                objType = objType.BaseType;
                continue;
            }
        }
    }

    /// <summary>
    /// Check if the object's type is assignable to T.
    /// </summary>
    /// <typeparam name="T">Type of T.</typeparam>
    /// <param name="obj">The object.</param>
    /// <returns>
    /// True if the object's type is assignable to T, otherwise false.
    /// </returns>
    public static bool IsAssignableTo<T>(this object obj)
    {
        return obj.IsAssignableTo(typeof(T));
    }

    /// <summary>
    /// Check if the object's type is assignable to checkingType.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <param name="checkingType">The object type.</param>
    /// <returns>
    /// True if the object's type is assignable to type, otherwise false.
    /// </returns>
    public static bool IsAssignableTo(this object obj, Type checkingType)
    {
        var type = Reflector.GetType(obj);

        return type.IsNotNull() ? type.IsAssignableTo(checkingType) : false;
    }

    /// <summary>
    /// Determines whether the target object is not null.    
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <returns>
    /// Returns true if the target object contains a null value; otherwise, false.
    /// </returns>
    public static bool IsNotNull(this object target)
    {
        return (target != null);
    }

    /// <summary>
    /// Determines whether the target object is not null.    
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <returns>
    /// Returns true if the target object contains a null value; otherwise, false.
    /// </returns>
    public static bool IsNull(this object target)
    {
        return (target == null);
    }

    /// <summary>
    /// Determines whether the target object is a System.DBNull.
    /// </summary>
    /// <param name="target">The target object.</param>
    /// <returns>
    /// Returns true if the target object contains a DBNull; otherwise, false.
    /// </returns>
    public static bool IsDBNull(this object target)
    {
        return (target is DBNull);
    }

    /// <summary>
    /// Determines whether the target object's value is the type default (e.g., 0 for int, null for any object).
    /// </summary>
    /// <typeparam name="T">Returns the default value based on that type.</typeparam>
    /// <param name="value">The object to evaluate.</param>
    /// <returns>
    /// Returns true if the object is null or by comparing itslef, otherwise false.
    /// </returns>
    /// <remarks>
    /// For DateTime, it will return true if it matches DateTime.MinValue. Use SetDateMin and SetDateMax extensions to DateTime and DateTime? to auto-assign MinValue and MaxValue.
    /// </remarks>
    public static bool IsDefault<T>(this T value)
    {
        // A null value is always treated as default. A non-null reference type has a null default,
        // so it is never treated as default.
        if (value.IsNotNull())
        {
            var type = typeof(T);
            var defaultValue = Reflector.GetDefault(type);
            return defaultValue.IsNotNull() ?
                   defaultValue.Equals(value) : false;
        }

        return true;
    }

    /// <summary>
    /// Determines whether the target object's value is not the default (e.g., 0 for int, null for any object).
    /// </summary>
    /// <typeparam name="T">Returns the default value based on that type.</typeparam>
    /// <param name="target">The target object.</param>
    /// <returns>
    /// Returns true if target object is not null and not its type default value; otherwise, false.
    /// </returns>
    /// <remarks>
    /// For DateTime, it will return true if it matches DateTime.MinValue. Use SetDateMin and SetDateMax extensions to DateTime and DateTime? to auto-assign MinValue and MaxValue.
    /// </remarks>
    public static bool IsNotDefault<T>(this T target)
    {
        return !target.IsDefault();
    }

    /// <summary>
    /// Determines whether the value is nullable.
    /// </summary>
    /// <typeparam name="T">Returns the default value based on that type.</typeparam>
    /// <param name="value">The object to evaluate.</param>
    /// <returns>
    /// Returns true if the object is nullable, otherwise false.
    /// </returns>
    public static bool IsNullable<T>(this object value)
    {
        var result = false;

        var type = Reflector.GetType(value);

        // A null value, or a type that cannot be resolved, is reported as nullable. Otherwise T
        // decides, since a boxed value never reports a Nullable runtime type.
        if (value.IsNull() || type.IsNull() || Nullable.GetUnderlyingType(typeof(T)).IsNotNull())
        {
            result = true;
        }

        return result;

    }

    /// <summary>
    /// Determines if an object is empty/default to its type value. If collection, evaluates if it contains items.
    /// </summary>
    /// <param name="value">The object.</param>
    /// <returns>
    /// Value is empty or its default; otherwise, value may or may not be empty.
    /// </returns>
    /// <remarks>
    /// For DateTime, it will return true if it matches DateTime.MinValue. Use SetDateMin and SetDateMax extensions to DateTime and DateTime? to auto-assign MinValue and MaxValue.
    /// </remarks>
    public static bool IsEmpty(this object value)
    {
        if (value.IsNotNull())
        {
            // Nullable types are unwrapped to their underlying type, so an int? holding 0 counts
            // as empty like an int 0.
            var type = Nullable.GetUnderlyingType(value.GetType()) ??
                            value.GetType();

            // Collections, including strings if IsEnumerable reports them, are empty when they
            // have no items. Other values are empty when they equal their type's default.
            if (type.IsEnumerable())
            {
                return value.CastAs<IEnumerable>().HasNotItems();
            }
            else
            {
                var defaultValue = Reflector.GetDefaultValue(type);
                return defaultValue.IsNotNull() ? defaultValue.Equals(value) : false;
            }
        }

        return true;
    }

    /// <summary>
    /// Determines if an object is not empty or its default to its type value. If collection, evaluates if it contains have items.
    /// </summary>
    /// <param name="value">The object.</param>
    /// <returns>
    /// True if value has any data; otherwise, true.
    /// </returns>
    public static bool IsNotEmpty(this object value)
    {
        return !value.IsEmpty();
    }

    /// <summary>
    /// Copies the properties.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentException">The source type must be the same as the target</exception>
    public static void CopyProperties(this object target, object source)
    {
        var type = source.GetType();

        // Only exact types are accepted; a derived target is rejected too. The source is
        // dereferenced first, so a null source throws NullReferenceException, not
        // ArgumentException.
        if (target.IsNull() || target.GetType() != type)
        {
            throw new ArgumentException("The source type must be the same as the target");
        }

        // Values are assigned as they are: reference-type properties end up shared between the two
        // objects. Indexed properties that are readable and writable would throw here.
        foreach (var prop in type.GetProperties().Where(p => p.CanRead && p.CanWrite))
        {
            var newValue = prop.GetValue(source, null);
            prop.SetValue(target, newValue, null);
        }
    }

    /// <summary>
    /// Gets the type of the element.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="index">The index.</param>
    /// <returns>Type or null</returns>
    public static Type TryGetElementType(this object value, int index = 0)
    {
        return value.IsNotNull() ? value.GetType().TryGetElementType(index) : null;
    }

    /// <summary>
    /// Tries the try get element type.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="interfaceOrBaseType">Type of the interface or base.</param>
    /// <returns>Type or null</returns>
    public static Type TryGetElementType(this object value, Type interfaceOrBaseType)
    {
        return value.IsNotNull() ? value.GetType().TryGetElementType(interfaceOrBaseType) : null;
    }

    /// <summary>
    /// Gets the first value stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <typeparam name="T">The type to cast the value.</typeparam>
    /// <returns>
    /// The first keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static T GetKeyValue<T>(this object value, object key)
    {
        return value.GetKeyValue(key).ConvertTo<T>();
    }

    /// <summary>
    /// Gets the first value stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <param name="defaultValue">If neither the key from collection nor arbitary key are found, returns the defaultValue as the key's value.</param>
    /// <typeparam name="T">The type to cast the value.</typeparam>
    /// <returns>
    /// The first keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static T GetKeyValue<T>(this object value, object key, T defaultValue)
    {
        return value.GetKeyValue(key).ConvertTo(defaultValue);
    }

    /// <summary>
    /// Gets the value stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <returns>
    /// The keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static object GetKeyValue(this object value, object key)
    {
        return value.GetKeyValues(key).FirstOrDefault();
    }

    /// <summary>
    /// Gets the values stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <typeparam name="T">The type to cast the value.</typeparam>
    /// <returns>
    /// The string keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static IEnumerable<T> GetKeyValues<T>(this object value, object key)
    {
        return value.GetKeyValues(key).ConvertAllTo<T>();
    }

    /// <summary>
    /// Gets the values stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <param name="defaultValue">If neither the key from collection nor arbitary key are found, returns the defaultValue as the key's value.</param>
    /// <typeparam name="T">The type to cast the value.</typeparam>
    /// <returns>
    /// The string keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static IEnumerable<T> GetKeyValues<T>(this object value, object key, T defaultValue)
    {
        return value.GetKeyValues(key).ConvertAllTo<T>(defaultValue);
    }

    /// <summary>
    /// Gets the values stored under a key in the collection of KeyValueAttributes.
    /// </summary>
    /// <param name="value">The object with attributes.</param>
    /// <param name="key">The key to search within the collection.</param>
    /// <returns>
    /// The string keyvalue found within the KeyValueAttributes collection of the target object.
    /// </returns>
    public static IEnumerable<object> GetKeyValues(this object value, object key)
    {
        if (value.IsNotNull())
        {
            var type = value.GetType();
            // For an enum value the attributes are read from the member's field. A flags
            // combination has no single field, so the query is null and nothing is yielded.
            var query = type.IsEnum ? value.GetType().GetField(value.ToString()) : value;

            if (query.IsNotNull())
            {
                // Keys are compared after converting the key to a string; a null key becomes
                // whatever AsString returns.
                var keyvalueAttrs = Reflector.GetAttributes<KeyValueAttribute>(query).Where(x => x.Key.EquivalentTo(key.AsString()));

                foreach (var kvatt in keyvalueAttrs)
                {
                    if (kvatt.IsNotNull())
                    {
                        yield return kvatt.Value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets the value of the description attribute.
    /// </summary>
    /// <param name="value">The object.</param>
    /// <returns>String value of the description</returns>
    public static string GetDescription(this object value)
    {
        var description = string.Empty;

        if (value is not null)
        {

            var descr = Reflector.GetAttribute<DescriptionAttribute>(value);

            if (descr is not null)
            {
                description = descr.Description;
            }

            // An enum without a label falls back to its member name. Other types without a label
            // give an empty string.
            if (string.IsNullOrEmpty(description))
            {
                var type = value.GetType();

                description = type.IsEnum ? value.ToString() : string.Empty;
            }
        }

        return description;
    }

    /// <summary>
    /// Gets the value of the display string attribute.
    /// </summary>
    /// <param name="value">The object.</param>
    /// <returns>String value of the display string</returns>
    public static string GetDisplayString(this object value)
    {
        string displayString = string.Empty;

        if (value != null)
        {

            DisplayStringAttribute displayStringAttr = Reflector.GetAttribute<DisplayStringAttribute>(value);

            if (displayStringAttr != null)
            {
                displayString = displayStringAttr.DisplayString;
            }

            if (displayString.IsEmpty())
            {
                var type = value.GetType();

                displayString = type.IsEnum ? value.ToString() : string.Empty;
            }
        }

        return displayString;
    }

    /// <summary>
    /// XmlSerialize
    /// </summary>
    /// <param name="item">The item</param>
    /// <returns>xml string</returns>
    public static string XmlSerialize(this object item)
    {
        return XmlHelper.Serialize(item);
    }

    /// <summary>
    /// Defaults if null.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>T</returns>
    public static T DefaultIfNull<T>(this T value)
    {
        // The fallback instance is created by Reflector.ForceInstance each time this is called,
        // even when value is not null.
        return value.DefaultIfNull(Reflector.ForceInstance<T>());
    }

    /// <summary>
    /// Defaults if null.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns>T</returns>
    public static T DefaultIfNull<T>(this T value, T defaultValue)
    {
        return value.IsNull() ? defaultValue : value;
    }

    /// <summary>
    /// Defaults if empty.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>T</returns>
    public static T DefaultIfEmpty<T>(this T value)
    {
        return value.DefaultIfEmpty(Reflector.ForceInstance<T>());
    }

    /// <summary>
    /// Defaults if empty.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="value">The value.</param>
    /// <param name="defaultValue">The default value.</param>
    /// <returns>T</returns>
    public static T DefaultIfEmpty<T>(this T value, T defaultValue)
    {
        // Empty follows IsEmpty, so 0, an empty collection and DateTime.MinValue are all replaced
        // by the fallback.
        return value.IsEmpty() ? defaultValue : value;
    }
}
