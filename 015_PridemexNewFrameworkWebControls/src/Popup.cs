/*
 * Modal popup centered in the window, with a styled header, dragging and a fade animation, whose
 * client Init event calls the PopUp_OnInit script function. OnPreRender hands popup.js to
 * ResourceHelper.AddScriptResource before base pre-rendering. Show, Close and Show(bool) only set
 * ShowOnPageLoad, so the popup opens or stays closed when the page is next rendered, not at the
 * moment of the call.
 */
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxPopupControl;
using System;
using System.Drawing;

namespace Pridemex.NewFramework.Web.Controls
{
    public class Popup : ASPxPopupControl
    {
        public Popup()
        {
            if (!DesignMode)
            {
                this.Modal = true;
                this.HeaderStyle.BackColor = ColorTranslator.FromHtml("#366179");
                this.HeaderStyle.Font.Bold = true;
                this.HeaderStyle.ForeColor = Color.White;
                this.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                this.PopupHorizontalAlign = PopupHorizontalAlign.WindowCenter;
                this.PopupVerticalAlign = PopupVerticalAlign.WindowCenter;
                this.ShowPageScrollbarWhenModal = true;
                this.AllowDragging = true;
                this.AutoUpdatePosition = true;
                this.PopupAnimationType = AnimationType.Fade;
                // The client handler is named by a string, so renaming the script function means
                // changing this value too.
                this.ClientSideEvents.Init = "PopUp_OnInit";
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            ResourceHelper.AddScriptResource(this, "popup.js");
            base.OnPreRender(e);
        }

        public void Show()
        {
            Show(true);
        }

        public void Close()
        {
            Show(false);
        }

        public void Show(bool isShow)
        {
            this.ShowOnPageLoad = isShow;
        }
    }
}
