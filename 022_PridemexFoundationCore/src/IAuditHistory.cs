namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// An audit record that keeps the entity's history.
    /// </summary>
    public interface IAuditHistory : IAuditEntity
    {
    }
}
