namespace Pridemex.Foundation.Core.Data
{
    using System;

    /// <summary>
    /// Whether a text property's column is Unicode; read by UnicodeConvetion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UnicodeAttribute : Attribute
    {
        public UnicodeAttribute(bool isUnicode = true)
        {
            IsUnicode = isUnicode;
        }

        public bool IsUnicode { get; private set; }
    }
}
