/*
 * Reads UserConfig from the foundationIdentity section of the application config when the
 * AppConfig type is requested. It returns null when the section read yields null. For every other
 * type it defers to the base builder.
 */
using Pridemex.Foundation.Core.Configuration;
using System.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public class UserConfigBuilder : ConfigBuilder<UserConfig>
    {
        protected override UserConfig Open(string key, EnumConfigType type)
        {
            if(type == EnumConfigType.AppConfig) 
            {
                var config = ConfigurationManager.GetSection("foundationIdentity").CastAs<UserAppConfig>();                    
                return config.IsNotNull() ? new UserConfig(config) : (UserConfig)null;
            }

            return base.Open(key, type);
        }
    }
}
