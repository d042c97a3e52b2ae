namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks the queries that feed files.
    /// </summary>
    public interface IFileQuery
    {
    }
}
