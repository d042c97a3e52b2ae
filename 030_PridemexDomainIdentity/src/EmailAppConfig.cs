/*
 * Exposes the inherited mail settings through the IEmailConfig contract and adds no members of its
 * own.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Domain.Identity
{
    public class EmailAppConfig : MailAppConfig, IEmailConfig
    {
        
    }
}
