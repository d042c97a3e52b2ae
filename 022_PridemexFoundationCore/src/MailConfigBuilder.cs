/*
 * Reads mail settings from the "foundationEmail" section when the AppConfig source is requested
 * and hands every other source to ConfigBuilder.
 */
using System.Configuration;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Foundation.Core
{
    public class MailConfigBuilder : ConfigBuilder<MailConfig>
    {
        protected override MailConfig Open(string key, EnumConfigType type)
        {
            if (type == EnumConfigType.AppConfig)
            {
                var app = ConfigurationManager.GetSection("foundationEmail").CastAs<MailAppConfig>();
                // The section is wrapped in a MailConfig copy; when CastAs yields null, null is
                // returned so Read tries the next source.
                return app.IsNotNull() ? new MailConfig(app) : null;
            }
            else return base.Open(key, type);
        }
    }
}
