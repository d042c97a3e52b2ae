/*
 * Radio button with dynamic validation display, a fixed invalid-state color and no border, plus
 * pass-through IsRequired and ValidationGroup. CheckedValue exposes Checked as an object so it can
 * be assigned generically, and its setter converts the incoming value with
 * ConvertHelper.ToBoolean.
 */
using Pridemex.NewFramework.Web;
using DevExpress.Web.ASPxEditors;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class RadioButton : ASPxRadioButton
    {
        public RadioButton()
        {
            if (!DesignMode)
            {
                this.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.Border.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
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

        /// <summary>
        /// Both accessors call EnsureChildControls first so the child controls exist before Checked
        /// is read or written.
        /// </summary>
        public object CheckedValue
        {
            get
            {
                this.EnsureChildControls();
                return this.Checked;
            }
            set
            {
                this.EnsureChildControls();
                this.Checked = ConvertHelper.ToBoolean(value);
            }
        }
    }
}
