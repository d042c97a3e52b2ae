/*
 * Command column of type Edit that shows the tree list's edit button outside design mode.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeCommandEditColumn : TreeCommandColumn
    {
        public TreeCommandEditColumn(): base(EnumCommandType.Edit)
        {
            if (!IsDesignMode())
            {
                this.EditButton.Visible = true;
            }
        }
    }
}
