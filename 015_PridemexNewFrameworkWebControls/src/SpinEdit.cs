/*
 * Numeric spin editor with dynamic validation display and a fixed invalid-state color, plus
 * Precision and AllowNegative options kept in ViewState so they persist across postbacks.
 * CreateChildControls builds the base children first and then calls SetPrecision with both values,
 * so the options only take effect if they are set before child controls are created.
 */
using DevExpress.Web.ASPxEditors;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class SpinEdit : ASPxSpinEdit
    {
        public SpinEdit()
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

        public bool AllowNegative
        {
            // The raw ViewState entry is null until first set, and ConvertHelper.ToBoolean decides
            // what that reads as.
            get { return ConvertHelper.ToBoolean(ViewState["AllowNegative"]); }
            set { ViewState["AllowNegative"] = value; }
        }

        public string Precision
        {
            get { return ConvertHelper.ToString(ViewState["Precision"]); }
            set { ViewState["Precision"] = value; }
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            this.SetPrecision(Precision, AllowNegative);
        }
    }
}
