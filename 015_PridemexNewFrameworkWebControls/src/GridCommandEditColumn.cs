/*
 * Grid command column that passes the Edit command type to its base and, outside design mode,
 * shows the row edit button.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridCommandEditColumn : GridCommandColumn
    {
        public GridCommandEditColumn()
            : base(EnumCommandType.Edit)
        {
            if (!IsDesignMode())
            {
                this.ShowEditButton = true;
            }
        }
    }
}
