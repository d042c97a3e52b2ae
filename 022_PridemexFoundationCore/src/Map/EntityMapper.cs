using System.Reflection;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Map
{
    /// <summary>
    /// Copies only the scalar properties (value types, strings, arrays) between entities, so no
    /// related entity is read or attached on the way. The key (IEntity.Id) stays the target's own:
    /// a tracked row keeps the id it was read with.
    /// </summary>
    public class EntityMapper<TSource, TTarget> : Mapper<TSource, TTarget>
    {
        protected override bool CanMap(PropertyInfo sourceProperty, PropertyInfo targetProperty)
        {
            return sourceProperty.PropertyType.IsValueType() && targetProperty.PropertyType.IsValueType()
                && !(targetProperty.Name == "Id" && typeof(IEntity).IsAssignableFrom(targetProperty.DeclaringType));
        }
    }
}
