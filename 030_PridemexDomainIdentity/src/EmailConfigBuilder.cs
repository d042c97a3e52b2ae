/*
 * Loads and stores the email settings for the config framework and turns each source into an
 * EmailConfig. Open reads the foundationEmail section of the app config file, or an EmailDbConfig
 * found by key, and copies it into a new EmailConfig. It returns null when nothing usable is
 * found, and any other source type falls back to the base builder. Save writes only to the
 * database and maps the object to its entity first.
 */
using System;
using System.Configuration;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Foundation.Core.Map;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    public class EmailConfigBuilder : ConfigBuilder<EmailConfig>
    {
        protected override EmailConfig Open(string key, EnumConfigType type)
        {
            if (type == EnumConfigType.AppConfig)
            {
                var config = ConfigurationManager.GetSection("foundationEmail").CastAs<EmailAppConfig>();

                return config.IsNotNull() ? new EmailConfig(config) : null;
            }

            if (type == EnumConfigType.DB)
            {
                var config = OpenDb<EmailDbConfig>(key);

                // A database row with an empty Key counts as missing and yields null, the same as
                // no row.
                return config.IsNotNull() && config.Key.IsNotEmpty()
                           ? new EmailConfig(config)
                           : null;
            }

            return base.Open(key, type);
        }

        protected override void Save(EnumConfigType type, EmailConfig config)
        {
            if (type == EnumConfigType.AppConfig)
            {
                throw new NotImplementedException();
            }
            if (type == EnumConfigType.DB)
            {
                // The entity is mapped from the settings object, so the database row holds exactly
                // the values the caller passed in.
                var entidade = config.Map<EmailConfig, EmailDbConfig>();

                SaveDb(entidade);
            }
            else
            {
                base.Save(type, config);
            }
        }
    }
}
