using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Domain.Identity
{
    /// <summary>
    /// The mail settings 022 EmailHelper sends with (MailConfig.Instance) are the domain's saved
    /// e-mail settings (EmailConfig: CCEmaiConf, else Web.config's foundationEmail); the data model
    /// holds no MailConfig of its own. Closed over MailConfig, it is resolved before the open
    /// ConfigFactory.
    /// </summary>
    public class MailConfigFactory : ConfigFactory<MailConfig>
    {
        public override MailConfig GetConfig(params EnumConfigType[] orderTypes)
        {
            return new MailConfig(EmailConfig.Instance);
        }
    }
}
