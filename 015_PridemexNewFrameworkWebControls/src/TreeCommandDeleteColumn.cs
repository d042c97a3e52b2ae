/*
 * Command column of type Delete that shows the tree list's delete button outside design mode.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeCommandDeleteColumn : TreeCommandColumn
    {
        public TreeCommandDeleteColumn() : base(EnumCommandType.Delete)
        {
            if (!IsDesignMode())
            {
                this.DeleteButton.Visible = true;
            }
        }
    }
}
