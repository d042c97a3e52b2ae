namespace Pridemex.Domain.Core.Resource
{
    /// <summary>
    /// Names the domain's message resource (DomainRes.resx) for DomainResources.
    /// </summary>
    public class DomainRes
    {
    }
}
