/*
 * Text box implementing IMaskControl and IExtendedControl, with dynamic validation display, fixed
 * invalid and disabled background colors, and mask input that ignores the mouse wheel. IsRequired,
 * ValidationGroup and Mask pass through to ValidationSettings and MaskSettings.
 */
using DevExpress.Web.ASPxEditors;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TextBox : ASPxTextBox, IMaskControl, IExtendedControl
    {
        public TextBox()
        {
            if (!DesignMode)
            {
                this.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.MaskSettings.AllowMouseWheel = false;
                // Only the decimal symbol among the mask's literal characters is kept in the
                // value; the other literals are left out of what the control returns.
                this.MaskSettings.IncludeLiterals = DevExpress.Web.ASPxEditors.MaskIncludeLiteralsMode.DecimalSymbol;
                this.DisabledStyle.BackColor = ColorTranslator.FromHtml("#f2f2f2");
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

        public string Mask
        {
            get { return MaskSettings.Mask; }
            set { MaskSettings.Mask = value; }
        }
    }
}
