/*
 * Time editor with its increment buttons hidden and mouse-wheel changes turned off; its
 * CreateChildControls override only calls the TimeEdit version.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    public class TimeText : TimeEdit
    {
        public TimeText()
        {
            if (!DesignMode)
            {
                this.SpinButtons.ShowIncrementButtons = false;
                this.AllowMouseWheel = false;
            }
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }
    }
}
