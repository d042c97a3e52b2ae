/*
 * Grid summary item whose summary type starts as None, so markup or code must choose the
 * aggregate.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridSummary : ASPxSummaryItem
    {
        public GridSummary()
        {
            SummaryType = SummaryItemType.None;
        }
    }
}
