/*
 * Tree list summary item that sets SummaryType to None when constructed.
 */
using DevExpress.Data;
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeSummary : TreeListSummaryItem
    {
        public TreeSummary()
        {
            SummaryType = SummaryItemType.None;
        }
    }
}
