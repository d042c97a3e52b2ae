/*
 * Exposes the default collection of section elements inside the configuration section that the
 * builder loads and saves as foundationConfig.
 */
using System.Configuration;

namespace Pridemex.Foundation.Core.Configuration
{
    public class FoundationConfig : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(SectionElementCollection), AddItemName = "section")]
        public SectionElementCollection Sections => (SectionElementCollection)this[""];
    }
}
