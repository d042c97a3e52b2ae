namespace Pridemex.Foundation.Core.Data
{
    using System.Data.Entity.ModelConfiguration.Conventions;

    /// <summary>
    /// Maps every decimal property as decimal(18, 2).
    /// </summary>
    public class DecimalPrecisionConvention : Convention
    {
        public DecimalPrecisionConvention()
        {
            Properties<decimal>().Configure(config => config.HasPrecision(18, 2));
        }
    }
}
