using System;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// The text shown to the user for a member; read by ObjectExtensions.GetDisplayString.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DisplayStringAttribute : Attribute
    {
        public DisplayStringAttribute(string displayString)
        {
            DisplayString = displayString;
        }

        public string DisplayString { get; private set; }
    }
}
