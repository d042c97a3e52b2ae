/*
 * Holds the SMTP mail settings as a plain serializable object, separate from where they were
 * loaded. Instance asks ConfigHelper for the settings, passing the database source and then the
 * app config source. The copying constructor is how EmailConfigBuilder turns either source's
 * IEmailConfig into this type.
 */
using System;
using System.Xml.Serialization;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    [Config("EmailConfig")]
    [Serializable]
    public class EmailConfig : IEmailConfig
    {
        //PROPRIEDADE
        public static IEmailConfig Instance
        {
            // Nothing is cached in this class, so each read of Instance calls ConfigHelper again.
            get { return ConfigHelper.GetOrDefault<EmailConfig>(new[] { EnumConfigType.DB, EnumConfigType.AppConfig }); }
        }

        //CONSTRUTOR
        public EmailConfig()
        {
        }

        public EmailConfig(IEmailConfig config)
        {
            // A null source leaves every property at its default: null strings and port 0.
            if (config.IsNotNull())
            {
                Key = config.Key;
                ServidorSmtp = config.ServidorSmtp;
                PortaSmtp = config.PortaSmtp;
                Usuario = config.Usuario;
                Senha = config.Senha;
            }
        }

        //PROPRIEDADE
        [ConfigKey("Key")]
        public string Key { get; set; }

        [ConfigKey("ServidorSmtp")]
        public string ServidorSmtp { get; set; }

        [ConfigKey("PortaSmtp")]
        public int PortaSmtp { get; set; }

        [ConfigKey("Usuario")]
        public string Usuario { get; set; }

        [ConfigKey("Senha")]
        public string Senha { get; set; }
    }
}
