/*
 * Spin-edit column acting as a numeric text field, with increment buttons hidden, mouse-wheel
 * changes off and a zero step.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeDataSpinTextColumn : TreeListSpinEditColumn
    {
        public TreeDataSpinTextColumn()
        {
            if (!IsDesignMode())
            {
                this.PropertiesSpinEdit.SpinButtons.ShowIncrementButtons = false;
                this.PropertiesSpinEdit.AllowMouseWheel = false;
                this.PropertiesSpinEdit.Increment = 0;
            }
        }

    }
}
