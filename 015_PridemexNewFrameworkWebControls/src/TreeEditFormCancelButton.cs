/*
 * Template placeholder that renders the tree list edit form's standard Cancel button wherever it
 * is placed.
 */
using DevExpress.Web.ASPxTreeList;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeEditFormCancelButton : ASPxTreeListTemplateReplacement
    {
        public TreeEditFormCancelButton()
        {
            ReplacementType = TreeListEditFormTemplateReplacementType.CancelButton;
        }

    }
}
