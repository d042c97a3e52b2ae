using System.Reflection;

namespace Pridemex.NewFramework;

/// <summary>
/// FieldInfo Extensions
/// </summary>
public static class FieldInfoExtensions
{
    /// <summary>
    /// Attempts to set field with a value.
    /// </summary>
    /// <param name="fi">FieldInfo object.</param>
    /// <param name="obj">The object to invoke method on.</param>
    /// <param name="value">The object's method value.</param>
    public static void TrySetValue(this FieldInfo fi, object obj, object value)
    {
        // A null field or target is silently ignored. Static fields are therefore never set
        // through this method.
        if (fi.IsNotNull() && obj.IsNotNull())
        {
            // The value is first converted to the field's declared type, so FieldInfo.SetValue
            // does not reject a mismatched type.
            var convValue = ConvertHelper.ConvertToType(value, fi.FieldType);
            fi.SetValue(obj, convValue);
        }
    }

    /// <summary>
    /// Attempts to get value of field.
    /// </summary>
    /// <param name="fi">FieldInfo object.</param>
    /// <param name="obj">The object a field cointains any value.</param>
    /// <returns>Any object value</returns>
    public static object TryGetValue(this FieldInfo fi, object obj = null)
    {
        // The target defaults to null, so a call without a target always returns null, even for a
        // static field.
        return fi.IsNotNull() && obj.IsNotNull() ? fi.GetValue(obj)
                                                 : (object)null;
    }
}
