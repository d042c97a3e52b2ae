/*
 * Plain tree list data column with wrapping headers, a HorizontalAlign shortcut onto CellStyle and
 * an AllowEdit flag mapped onto EditFormSettings.Visible.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataColumn : TreeListDataColumn
    {
        public TreeDataColumn()
        {
            if (!IsDesignMode())
            {
                this.HeaderStyle.Wrap = DevExpress.Utils.DefaultBoolean.True;
            }
        }

        public System.Web.UI.WebControls.HorizontalAlign HorizontalAlign
        {
            get { return this.CellStyle.HorizontalAlign; }
            set { this.CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // Only DefaultBoolean.True reads as editable, so a column left at Default reports
            // false.
            get { return this.EditFormSettings.Visible == DevExpress.Utils.DefaultBoolean.True; }
            set { this.EditFormSettings.Visible = value ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False; }
        }
    }
}
