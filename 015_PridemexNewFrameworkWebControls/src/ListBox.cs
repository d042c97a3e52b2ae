/*
 * Wraps the DevExpress list box with dynamic validation display, a fixed invalid-state color,
 * callback paging and Int32 values, and lets a page supply its items through the DataSearch event.
 * DataBind raises DataSearch with new SearchEventArgs, copies the handler's DataSource onto the
 * control, then runs the base binding, so a handler must set the data before binding proceeds.
 */
using DevExpress.Web.ASPxEditors;
using System;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class ListBox : ASPxListBox
    {
        public event SearchEventHandler DataSearch;

        public ListBox()
        {
            // These defaults apply only at runtime, so designer instances keep the base values.
            if (!DesignMode)
            {
                this.ValidationSettings.Display = DevExpress.Web.ASPxEditors.Display.Dynamic;
                this.InvalidStyle.BackColor = ColorTranslator.FromHtml("#FFE1E2");
                this.EnableCallbackMode = true;
                this.CallbackPageSize = 10;
                this.ValueType = typeof(Int32);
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

        public override void DataBind()
        {
            if (DataSearch.IsNotNull())
            {
                SearchEventArgs ea = new SearchEventArgs();
                DataSearch(this, ea);
                DataSource = ea.DataSource;
            }
            base.DataBind();
        }
    }
}
