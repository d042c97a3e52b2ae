/*
 * UserControl counterpart of ExPage. It makes the same TTT calls from the control's lifecycle, so
 * marked fields are kept in view state, application, session, request items or cache.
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
            TTT.LoadViewStateTTT(this, ViewState);
        }

        protected override void OnInit(EventArgs e)
        {
            if (!DesignMode)
            {
                TTT.OnInitTTT(this);
                base.OnInit(e);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            if (!DesignMode)
            {
                // Fields are written back after the base unload handlers run, so changes made
                // there are kept.
                base.OnUnload(e);
                TTT.OnUnloadTTT(this);
            }
        }

        protected override object SaveViewState()
        {
            TTT.SaveViewStateTTT(this, ViewState);
            return base.SaveViewState();
        }
    }
}
