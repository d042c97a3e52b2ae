/*
 * Command column carrying one image-type custom button, created in the constructor, whose image
 * URL, tooltip and ID are exposed as ImageUrl, ImageToolTip and ButtonId.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxTreeList;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeCommandCustomColumn : TreeCommandColumn
    {
        /// <summary>
        /// Defaults to EnumCommandType.Custom, which the base constructor also uses for the column
        /// Name.
        /// </summary>
        public TreeCommandCustomColumn()
            : this(EnumCommandType.Custom)
        {
        }

        public TreeCommandCustomColumn(EnumCommandType type)
            : base(type)
        {
            if (!IsDesignMode())
            {
                ButtonType = System.Web.UI.WebControls.ButtonType.Image;
                TreeListCommandColumnCustomButton customButton = new TreeListCommandColumnCustomButton();
                CustomButtons.Add(customButton);
            }
        }

        /// <summary>
        /// All three properties index CustomButtons[0], so they depend on the button the
        /// constructor adds outside design mode.
        /// </summary>
        public string ImageUrl
        {
            get { return this.CustomButtons[0].Image.Url; }
            set { this.CustomButtons[0].Image.Url = value; }
        }

        public string ImageToolTip
        {
            get { return this.CustomButtons[0].Image.ToolTip; }
            set { this.CustomButtons[0].Image.ToolTip = value; }
        }

        public string ButtonId
        {
            get { return this.CustomButtons[0].ID; }
            set { this.CustomButtons[0].ID = value; }
        }
    }
}
