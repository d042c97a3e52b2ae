/*
 * Loads and stores UsuarioConfig for the config framework. Open copies the foundationIdentity app
 * config section, or a UsuarioDbConfig found by key, into a new UsuarioConfig. It returns null
 * when the section is absent, or when the database row is null or has an empty Key. Other source
 * types go to the base builder. Save maps the object to UsuarioDbConfig and writes it to the
 * database, throws for the app config file and hands other types to the base.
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
    public class UsuarioConfigBuilder : ConfigBuilder<UsuarioConfig>
    {
        protected override UsuarioConfig Open(string key, EnumConfigType type)
        {
            if (type == EnumConfigType.AppConfig)
            {
                var config = ConfigurationManager.GetSection("foundationIdentity").CastAs<UsuarioAppConfig>();

                return config.IsNotNull() ? new UsuarioConfig(config) : null;
            }

            if (type == EnumConfigType.DB)
            {
                var config = OpenDb<UsuarioDbConfig>(key);

                // A row without a Key is treated as no row at all.
                return config.IsNotNull() && config.Key.IsNotEmpty()
                           ? new UsuarioConfig(config)
                           : null;
            }

            return base.Open(key, type);
        }

        protected override void Save(EnumConfigType type, UsuarioConfig config)
        {
            if (type == EnumConfigType.AppConfig)
            {
                throw new NotImplementedException();
            }
            if (type == EnumConfigType.DB)
            {
                var entidade = config.Map<UsuarioConfig, UsuarioDbConfig>();

                SaveDb(entidade);
            }
            else
            {
                base.Save(type, config);
            }
        }
    }
}
