/*
 * Spin-edit column that keeps its base defaults but removes the increment buttons, mouse-wheel
 * changes and the step size, so values are typed as plain numbers.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridDataSpinTextColumn : GridDataSpinEditColumn
    {
        public GridDataSpinTextColumn()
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
