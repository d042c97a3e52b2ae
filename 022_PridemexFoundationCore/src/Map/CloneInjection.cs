namespace Pridemex.Foundation.Core.Map
{
    using Pridemex.NewFramework;
    using Omu.ValueInjecter;

    /// <summary>
    /// Injeta valores para proprieadades do tipo valor, baseado nas
    /// capabilidades do <see cref="SmartConventionInjection"/>.
    /// </summary>
    public class CloneInjection : SmartConventionInjection
    {
        /// <inheritdoc />
        protected override bool Match(SmartConventionInfo c)
        {
            // Matches only properties with the same name and a value type.
            return c.SourceProp.Name == c.TargetProp.Name
                   && TypeExtensions.IsValueType(c.SourceProp.PropertyType);
        }

        /// <inheritdoc />
        protected override void ExecuteMatch(SmartMatchInfo mi)
        {
            // Copies the value as it stands; for value types the target gets its own copy.
            var value = GetValue(mi.SourceProp, mi.Source);
            SetValue(mi.TargetProp, mi.Target, value);
        }
    }
}
