/*
 * Binds the PortalTransparenciaResources set to ResourceFactory so message lookups can be typed
 * against this class.
 */
using Pridemex.Foundation.Core.Resource;
using Pridemex.PortalTransparencia.Core.Resource;

namespace Pridemex.PortalTransparencia.Core
{
    public class PortalTransparenciaRes: ResourceFactory<PortalTransparenciaResources>
    {
    }
}
