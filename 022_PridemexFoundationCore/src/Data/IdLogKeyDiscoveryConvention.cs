/*
 * Discovers keys for log entities by picking the property named IdLog or, failing that, the entity
 * name followed by IdLog, as in Order → OrderIdLog. Names are compared without regard to case. If
 * two properties match that differ only by case, it throws instead of choosing one. With no match
 * it returns an empty sequence, so this convention sets no key.
 */
namespace Pridemex.Foundation.Core.Data
{
    using Pridemex.NewFramework;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Linq;

    public class IdLogKeyDiscoveryConvention : KeyDiscoveryConvention
    {
        protected override IEnumerable<EdmProperty> MatchKeyProperty(EntityType entityType, IEnumerable<EdmProperty> primitiveProperties)
        {
            Check.NotNull(entityType, "entityType");
            Check.NotNull(primitiveProperties, "primitiveProperties");

            var matches = primitiveProperties.Where(p => "IdLog".Equals(p.Name, StringComparison.OrdinalIgnoreCase));
            if (!matches.Any())
            {
                matches = primitiveProperties.Where(p => (entityType.Name + "IdLog").Equals(p.Name, StringComparison.OrdinalIgnoreCase));
            }
            // Only the step that matched is counted: once any IdLog property exists, an
            // entity-name-plus-IdLog property is never considered.
            if (matches.Count() > 1)
            {
                var errorString = string.Format(@"Multiple potential primary key properties named '{0}'
                                                   but differing only by case were found on entity type '{1}'.
                                                   Configure the primary key explicitly using the HasKey fluent API
                                                   or the KeyAttribute data annotation.",
                    matches.First().Name, entityType.Name);
                throw new InvalidOperationException(errorString);
            }
            return matches;
        }
    }
}
