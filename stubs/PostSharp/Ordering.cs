// Stand-in replacement for the PostSharp aspect framework: the attributes that order aspects on
// one member, written from this solution's callers. They are read by AspectOrder (Weaving.cs).
using System;

namespace PostSharp.Aspects.Dependencies
{
    /// <summary>
    /// The role names the aspects of this solution provide and refer to.
    /// </summary>
    public static class StandardRoles
    {
        public const string Tracing = "Tracing";
        public const string Transaction = "Transaction";
        public const string ExceptionHandling = "ExceptionHandling";
    }

    public enum AspectDependencyAction
    {
        Order
    }

    public enum AspectDependencyPosition
    {
        Before,
        After
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ProvideAspectRoleAttribute : Attribute
    {
        public ProvideAspectRoleAttribute(string role)
        {
            Role = role;
        }

        public string Role { get; private set; }
    }

    /// <summary>
    /// Order, Before, role: this aspect goes outside aspects of that role. After: inside them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class AspectRoleDependencyAttribute : Attribute
    {
        public AspectRoleDependencyAttribute(AspectDependencyAction action, AspectDependencyPosition position, string role)
        {
            Action = action;
            Position = position;
            Role = role;
        }

        public AspectDependencyAction Action { get; private set; }

        public AspectDependencyPosition Position { get; private set; }

        public string Role { get; private set; }
    }
}

namespace PostSharp.Aspects.Configuration
{
    /// <summary>
    /// AspectPriority orders the location aspects of one property: the lower number is outer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class AspectConfigurationAttribute : Attribute
    {
        public int AspectPriority { get; set; }
    }
}
