using System.Xml;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// A set of extension methods for System.Xml objects.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Gets the value from a specified attribute name in this XmlAttributeCollection.
        /// </summary>
        public static object TryGetValue(this XmlAttributeCollection collection, string name)
        {
            object value = null;
            if (collection.IsNotNull())
            {
                // The indexer returns null for a missing attribute, so the result is null and not
                // an exception.
                var attribute = collection[name];
                if (attribute.IsNotNull())
                {
                    value = attribute.Value;
                }
            }
            return value;
        }

        /// <summary>
        /// Gets the typed value from a specified attribute name in this XmlAttributeCollection.
        /// </summary>
        public static T GetOrDefault<T>(this XmlAttributeCollection collection, string name)
        {
            var inputValue = collection.TryGetValue(name);
            // An absent attribute yields the default of T.
            return inputValue.ConvertTo<T>();
        }

        /// <summary>
        /// Gets the typed value from a specified attribute name in this XmlAttributeCollection.
        /// </summary>
        public static T GetOrDefault<T>(this XmlAttributeCollection collection, string name, T defaultValue)
        {
            var inputValue = collection.TryGetValue(name);
            return inputValue.ConvertTo(defaultValue);
        }
    }
}
