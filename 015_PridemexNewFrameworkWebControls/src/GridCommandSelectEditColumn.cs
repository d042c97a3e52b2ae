/*
 * Custom grid command column for the Select command that shows one image button with a fixed ID, a
 * fixed tooltip and an application-relative icon path.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridCommandSelectEditColumn : GridCommandCustomColumn
    {
        public GridCommandSelectEditColumn()
            : base(EnumCommandType.Select)
        {
            ButtonId = "SelectEdit";
            ToolTip = "Selecionar";
            ImageToolTip = "Selecionar";
            ButtonType = GridViewCommandButtonType.Image;
            ImageUrl = "~/UI/img/ico-edit.png";
        }
    }
}
