using System.Reflection;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Map
{
    /// <summary>
    /// Copies only the scalar properties (value types, strings, arrays) between entities, so no
    /// related entity is read or attached on the way.
    /// </summary>
    public class EntityMapper<TSource, TTarget> : Mapper<TSource, TTarget>
    {
        protected override bool CanMap(PropertyInfo sourceProperty, PropertyInfo targetProperty)
        {
            return sourceProperty.PropertyType.IsValueType() && targetProperty.PropertyType.IsValueType();
        }
    }
}
