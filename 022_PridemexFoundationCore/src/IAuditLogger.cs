namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Records the audit of one entity type.
    /// </summary>
    public interface IAuditLogger<TEntity>
    {
    }
}
