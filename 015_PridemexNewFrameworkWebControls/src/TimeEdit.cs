/*
 * Time editor with dynamic validation display, a fixed invalid-state color and pass-through
 * IsRequired and ValidationGroup. CreateChildControls forces 24-hour hours:minutes:seconds formats
 * for both editing and display before building the base children, so any format set on the control
 * earlier is overwritten at that point.
 */
using DevExpress.Web.ASPxEditors;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TimeEdit : ASPxTimeEdit
    {
        public TimeEdit()
        {
            if (!DesignMode)
            {
                this.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
            }
        }

        public bool IsRequired
        {
            get { return this.ValidationSettings.RequiredField.IsRequired; }
            set { this.ValidationSettings.RequiredField.IsRequired = value; }
        }

        public string ValidationGroup
        {
            get { return this.ValidationSettings.ValidationGroup; }
            set { this.ValidationSettings.ValidationGroup = value; }
        }

        protected override void CreateChildControls()
        {
            this.EditFormatString = "HH:mm:ss";
            this.DisplayFormatString = "HH:mm:ss";
            base.CreateChildControls();
        }
    }
}
