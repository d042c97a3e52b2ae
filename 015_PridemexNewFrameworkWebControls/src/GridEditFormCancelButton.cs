/*
 * Template replacement that renders the grid's built-in edit form Cancel button inside a custom
 * edit form template; the Render override only defers to the base.
 */
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

using System.Web.UI;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.NewFramework.Web.Controls
{
    public class GridEditFormCancelButton : ASPxGridViewTemplateReplacement
    {
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        public GridEditFormCancelButton()
        {
            this.ReplacementType = GridViewTemplateReplacementType.EditFormCancelButton;
        }
    }
}
