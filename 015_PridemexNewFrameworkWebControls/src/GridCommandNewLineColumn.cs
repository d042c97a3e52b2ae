/*
 * A grid command column of the New type that shows its New button in the header.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    public class GridCommandNewLineColumn : GridCommandColumn
    {
        public GridCommandNewLineColumn() : base(EnumCommandType.New)
        {
            // The header button is turned on only outside design mode.
            if (!this.IsDesignMode())
            {
               this.ShowNewButtonInHeader = true;
            }
        }
    }
}
