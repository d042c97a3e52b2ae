/*
 * Extends IReporting with a header type, extra named parameters, manual pagination settings and an
 * event raised while each page prints.
 */
namespace Pridemex.Foundation.Core
{
    public interface IBaseReport : IReporting
    {
        EnumHeaderTypes Header { get; set; }

        void AddParameter(string key, object value);

        bool ManualPagination { get; set; }

        string PageNumberFormat { get; set; }

        string PageNumberGroupName { get; set; }

        event PrintingOnPageEventHandler PageNumberPrintingOnPage;
    }
}
