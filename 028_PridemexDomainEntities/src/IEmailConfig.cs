using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    /// <summary>
    /// The e-mail settings, from the database (EmailDbConfig) or the application's configuration.
    /// </summary>
    public interface IEmailConfig : IMailConfig
    {
    }
}
