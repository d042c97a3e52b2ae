using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Attaches a value under a key to a member (several may stand on one member); read by
    /// ObjectExtensions.GetKeyValue / GetKeyValues.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class KeyValueAttribute : Attribute
    {
        public KeyValueAttribute(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public object Value { get; private set; }
    }
}
