/*
 * Ties the IdentityRes resources to ResourceFactory for IdentityMessages lookups.
 */
using Pridemex.Foundation.Core.Resource;
using Pridemex.Foundation.Identity.Resource;

namespace Pridemex.Foundation.Core
{
    public class IdentityResources : ResourceFactory<IdentityRes>
    {
    }
}
