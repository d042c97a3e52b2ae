/*
 * Multi-line text editor that shows validation errors dynamically and tints invalid input with a
 * fixed background color outside design mode. IsRequired and ValidationGroup pass straight through
 * to the base ValidationSettings, so setting either here or on ValidationSettings changes the same
 * value.
 */
using DevExpress.Web.ASPxEditors;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class Memo : ASPxMemo
    {
        public Memo()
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
    }
}
