/*
 * Template replacement that renders the grid's built-in edit form Update button within a custom
 * template.
 */
using DevExpress.Web.ASPxGridView;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridEditFormUpdateButton : ASPxGridViewTemplateReplacement
    {
        public GridEditFormUpdateButton()
        {
            this.ReplacementType = GridViewTemplateReplacementType.EditFormUpdateButton;
        }
    }
}
