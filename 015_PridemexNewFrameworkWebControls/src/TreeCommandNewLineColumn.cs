/*
 * Command column of type New that shows the new button, also in the header, and hides the update
 * and cancel buttons.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeCommandNewLineColumn : TreeCommandColumn
    {
        public TreeCommandNewLineColumn() : base(EnumCommandType.New)
        {
            if (!IsDesignMode())
            {
                this.ShowNewButtonInHeader = true;
                this.NewButton.Visible = true;
                this.UpdateButton.Visible = false;
                this.CancelButton.Visible = false;
            }
        }
    }
}
