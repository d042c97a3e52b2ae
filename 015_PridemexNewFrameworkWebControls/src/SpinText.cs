/*
 * Spin editor turned into a plain numeric text box: no increment buttons, no mouse-wheel stepping,
 * zero increment, nulls and negatives allowed.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    public class SpinText : SpinEdit
    {
        public SpinText()
        {
            if (!DesignMode)
            {
                this.SpinButtons.ShowIncrementButtons = false;
                this.AllowMouseWheel = false;
                this.Increment = 0;
                this.AllowNull = true;
                AllowNegative = true;
            }
        }
    }
}
