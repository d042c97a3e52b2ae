/*
 * Plain data column for a DevExpress grid that, outside design mode, filters by substring and
 * wraps header text, and adds alignment and edit-form visibility shortcuts.
 */
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataColumn : GridViewDataColumn
    {
        public GridDataColumn()
        {
            if (!IsDesignMode())
            {
                this.Settings.AutoFilterCondition = AutoFilterCondition.Contains;
                this.HeaderStyle.Wrap = DefaultBoolean.True;
            }
        }

        public HorizontalAlign HorizontalAlign
        {
            get { return CellStyle.HorizontalAlign; }
            set { CellStyle.HorizontalAlign = value; }
        }

        public bool AllowEdit
        {
            // True maps to DefaultBoolean.True and false to DefaultBoolean.False, so a column left
            // at Default reads back as false.
            get { return (EditFormSettings.Visible == DefaultBoolean.True); }
            set { EditFormSettings.Visible = value ? DefaultBoolean.True : DefaultBoolean.False; }
        }
    }
}
