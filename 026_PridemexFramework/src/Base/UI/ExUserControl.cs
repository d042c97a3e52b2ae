/*
 * User-control counterpart of ExPage, so controls keep marked fields in ViewState or the shared
 * HTTP stores across requests.
 */
using System;
using System.Web.UI;

namespace Pridemex.Framework.Base.UI
{
    public abstract class ExUserControl : UserControl
    {
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            PersistedFields.LoadViewState(this, ViewState);
        }

        protected override void OnInit(EventArgs e)
        {
            if (!DesignMode)
            {
                // Stored values are restored before base.OnInit raises Init, so Init handlers
                // already see them; in design mode neither step runs.
                PersistedFields.OnInit(this);
                base.OnInit(e);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            if (!DesignMode)
            {
                base.OnUnload(e);
                PersistedFields.OnUnload(this);
            }
        }

        protected override object SaveViewState()
        {
            PersistedFields.SaveViewState(this, ViewState);
            return base.SaveViewState();
        }
    }
}
