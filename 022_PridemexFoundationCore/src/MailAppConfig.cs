/*
 * Maps an EmailConfig configuration section onto mail settings. Each property reads and writes one
 * XML attribute through the ConfigurationSection indexer and converts it with AsString or AsInt.
 * The Config and ConfigKey attributes label the section and each property. The
 * ConfigurationProperty attributes give the XML attribute names and defaults: empty text for every
 * string and 25 for the port.
 */
using System.Configuration;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    [Config("EmailConfig")]
    public class MailAppConfig : ConfigurationSection, IMailConfig, IConfig
    {
        [ConfigKey("Key")]
        [ConfigurationProperty("name", DefaultValue = "")]
        public string Key
        {
            get
            {
                // Key is stored under the attribute "name", not "key", so the XML element must use
                // name.
                return base["name"].AsString();
            }
            set
            {
                base["name"] = value;
            }
        }

        [ConfigKey("SevidorSmtp")]
        [ConfigurationProperty("smtpServer", DefaultValue = "")]
        public string ServidorSmtp
        {
            get
            {
                return base["smtpServer"].AsString();
            }
            set
            {
                base["smtpServer"] = value;
            }
        }

        [ConfigKey("PortaSmtp")]
        [ConfigurationProperty("smtpPort", DefaultValue = 25)]
        public int PortaSmtp
        {
            get
            {
                return base["smtpPort"].AsInt();
            }
            set
            {
                base["smtpPort"] = value;
            }
        }

        [ConfigKey("Usuario")]
        [ConfigurationProperty("userName", DefaultValue = "")]
        public string Usuario
        {
            get
            {
                return base["userName"].AsString();
            }
            set
            {
                base["userName"] = value;
            }
        }

        [ConfigKey("Senha")]
        [ConfigurationProperty("userPassword", DefaultValue = "")]
        public string Senha
        {
            get
            {
                return base["userPassword"].AsString();
            }
            set
            {
                base["userPassword"] = value;
            }
        }
    }
}
