/*
 * Grid command column that passes the Delete command type to its base and, outside design mode,
 * shows the row delete button.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridCommandDeleteColumn : GridCommandColumn
    {
        public GridCommandDeleteColumn()
            : base(EnumCommandType.Delete)
        {
            if (!IsDesignMode())
            {
                this.ShowDeleteButton = true;
            }
        }
    }
}
