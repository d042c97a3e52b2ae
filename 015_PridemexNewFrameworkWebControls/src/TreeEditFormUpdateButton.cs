/*
 * Template placeholder that renders the tree list edit form's standard Update button wherever it
 * is placed.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeEditFormUpdateButton : ASPxTreeListTemplateReplacement
    {
        public TreeEditFormUpdateButton()
        {
            ReplacementType = TreeListEditFormTemplateReplacementType.UpdateButton;
        }

    }
}
