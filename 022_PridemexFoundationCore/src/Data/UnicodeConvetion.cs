/*
 * Reads a UnicodeAttribute on each mapped property and sets the column's Unicode flag from its
 * IsUnicode value; properties without the attribute are left unconfigured.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Linq;

    public class UnicodeConvetion : Convention
    {
        public UnicodeConvetion()
        {
            Properties()
                .Having(x => x.GetCustomAttributes(false).OfType<UnicodeAttribute>().FirstOrDefault())
                .Configure((config, att) => config.IsUnicode(att.IsUnicode));
        }
    }
}
