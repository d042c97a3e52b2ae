/*
 * Holds SMTP settings under a Key; Instance asks ConfigHelper for a MailConfig, passing DB and
 * then AppConfig as the source types.
 */
using Pridemex.Foundation.Core.Configuration;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class MailConfig : IMailConfig, IConfig
    {
        #region Propriedades públicas
        public string Key { get; set; }
        public string ServidorSmtp { get; set; }
        public int PortaSmtp { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        #endregion
        #region Construtores
        public MailConfig()
        {
        }

        /// <summary>
        /// Copies all five values from another IMailConfig; a null argument leaves every property
        /// at its default.
        /// </summary>
        public MailConfig(IMailConfig config)
        {
            if (config.IsNotNull())
            {
                Key = config.Key;
                ServidorSmtp = config.ServidorSmtp;
                PortaSmtp = config.PortaSmtp;
                Usuario = config.Usuario;
                Senha = config.Senha;
            }
        }
        #endregion
        public static IMailConfig Instance
        {
            get
            {
                return ConfigHelper.GetOrDefault<MailConfig>(EnumConfigType.DB, EnumConfigType.AppConfig);
            }
        }
    }
}
