namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks an entity whose changes are audited.
    /// </summary>
    public interface IAuditor
    {
    }

    /// <summary>
    /// An entity whose changes are recorded as TAuditEntity.
    /// </summary>
    public interface IAuditor<TAuditEntity> : IAuditor
    {
    }
}
