/*
 * Web image control that shows a barcode by pointing its URL at 'CBar' with Text as the code query
 * value.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;

namespace ImageHandler
{
    [DefaultProperty("Text"), ToolboxData("<{0}:wccCBAR runat=server></{0}:wccCBAR>"), DisplayName("CBAR")]
    public class wccCBAR : System.Web.UI.WebControls.Image
    {
        [Bindable(true), Category("ImageHandler"), DefaultValue("0"), Localizable(true)]
        public string Text
        {
            get
            {
                // Text is kept in ViewState so it survives postbacks; when unset it reads as
                // empty, giving the URL 'CBar?code='.
                string s = (string)ViewState["Text"];
                return ((s == null) ? string.Empty : s);
            }

            set
            { ViewState["Text"] = value; }
        }

        public override string ImageUrl
        {
            get
            {
                return "CBar?code=" + Text;
            }
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
        }
    }
}
