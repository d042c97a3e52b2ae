using System.Linq;
using System.Reflection;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Map
{
    /// <summary>
    /// Copies the readable properties of the source to the writable properties of the same name in
    /// the target (converted to the target's type); a null target is created first.
    /// </summary>
    public class Mapper<TSource, TTarget> : IMapping<TSource, TTarget>
    {
        public TTarget Map(TSource source, TTarget target)
        {
            if (target == null)
            {
                target = Reflector.CreateInstance<TTarget>();
            }

            if (source != null)
            {
                var targetProperties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(x => x.CanWrite && x.GetIndexParameters().Length == 0)
                    .ToDictionary(x => x.Name);

                foreach (var sourceProperty in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    PropertyInfo targetProperty;
                    if (sourceProperty.CanRead && sourceProperty.GetIndexParameters().Length == 0
                        && targetProperties.TryGetValue(sourceProperty.Name, out targetProperty)
                        && CanMap(sourceProperty, targetProperty))
                    {
                        targetProperty.TrySetValue(target, sourceProperty.GetValue(source, null));
                    }
                }
            }

            return target;
        }

        protected virtual bool CanMap(PropertyInfo sourceProperty, PropertyInfo targetProperty)
        {
            return true;
        }
    }
}
