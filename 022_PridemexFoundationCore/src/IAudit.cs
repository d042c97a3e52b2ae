namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks what the audit records.
    /// </summary>
    public interface IAudit
    {
    }
}
