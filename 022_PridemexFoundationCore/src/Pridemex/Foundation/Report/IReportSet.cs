namespace Pridemex.Foundation.Report
{
    /// <summary>
    /// Marks a set of reports of one subject.
    /// </summary>
    public interface IReportSet
    {
    }
}
