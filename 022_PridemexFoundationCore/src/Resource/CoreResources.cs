/*
 * Binds ResourceFactory to the CoreRes resources; ResourceMessages creates it through Reflector.
 */
namespace Pridemex.Foundation.Core.Resource
{
    public class CoreResources : ResourceFactory<CoreRes>
    {
        public CoreResources()
        { }
    }
}
