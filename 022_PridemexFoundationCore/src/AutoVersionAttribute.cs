namespace Pridemex.Foundation.Core
{
    using System;

    /// <summary>
    /// Atributo que indica a propriedade computada versionada.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class AutoVersionAttribute : Attribute
    {
    }
}
