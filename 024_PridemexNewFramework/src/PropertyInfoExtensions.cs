using System.Reflection;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// PropertyInfo Extensions
    /// </summary>
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// Attempts to set the property with a value converted to its type; a null property,
        /// a null target or a read-only property is ignored.
        /// </summary>
        public static void TrySetValue(this PropertyInfo pi, object obj, object value)
        {
            if (pi.IsNotNull() && obj.IsNotNull() && pi.CanWrite)
            {
                pi.SetValue(obj, ConvertHelper.ConvertToType(value, pi.PropertyType), null);
            }
        }

        /// <summary>
        /// Attempts to get the value of the property; null for a null property, a null target
        /// or a write-only property.
        /// </summary>
        public static object TryGetValue(this PropertyInfo pi, object obj = null)
        {
            return pi.IsNotNull() && obj.IsNotNull() && pi.CanRead ? pi.GetValue(obj, null)
                                                                   : null;
        }

        /// <summary>
        /// Whether the property has a public getter or setter.
        /// </summary>
        public static bool IsPublic(this PropertyInfo pi)
        {
            return pi.GetAccessors(false).Length > 0;
        }
    }
}
