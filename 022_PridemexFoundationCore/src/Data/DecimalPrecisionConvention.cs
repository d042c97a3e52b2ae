namespace Pridemex.Foundation.Core.Data
{
    using System.Data.Entity.ModelConfiguration.Conventions;

    /// <summary>
    /// Decimal precision convention of the contexts: it sets no precision of its own, so decimals
    /// keep what EF's DecimalPropertyConvention gives, (18, 2) or what a context puts in its place.
    /// </summary>
    public class DecimalPrecisionConvention : Convention
    {
    }
}
