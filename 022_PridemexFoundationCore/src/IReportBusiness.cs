namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// A business object that prints reports.
    /// </summary>
    public interface IReportBusiness : IBusiness, IReporting
    {
    }
}
