namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks the queries that feed reports.
    /// </summary>
    public interface IReportQuery
    {
    }
}
