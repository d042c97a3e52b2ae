// Stand-in replacement for the PostSharp aspect framework: namespaces that callers import
// without using a member of them (PostSharp.Extensibility, PostSharp.Serialization; PostSharp
// itself holds the runners in Weaving.cs), and the aspect cache state that 034's DaoCrudBase reads.
using System;
using System.Collections;

namespace PostSharp.Extensibility
{
    /// <summary>
    /// The members this stand-in weaves. Not read by the runners; it keeps the imported namespace.
    /// </summary>
    [Flags]
    public enum MulticastTargets
    {
        Method = 1,
        Property = 2
    }
}

namespace PostSharp.Serialization
{
    /// <summary>
    /// Marker with no effect here; it keeps the imported namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class PSerializableAttribute : Attribute
    {
    }
}

namespace PostSharp.Aspects.Cache
{
    /// <summary>
    /// Values a cache aspect hands to the cached method, by key. Nothing fills it here, so
    /// Items[key] is null and DaoCrudBase falls back to its own query.
    /// </summary>
    public sealed class PreviewInfo
    {
        private static readonly PreviewInfo CurrentInfo = new PreviewInfo();
        private readonly Hashtable _items = Hashtable.Synchronized(new Hashtable());

        public static PreviewInfo Current
        {
            get { return CurrentInfo; }
        }

        /// <summary>
        /// Null for a missing key.
        /// </summary>
        public Hashtable Items
        {
            get { return _items; }
        }
    }
}
