/*
 * An Image control whose ImageUrl is fixed to "ImageValidator". New creates a code, stores it in
 * the shared ImgValidator.Text and in the current session, and returns it to the caller.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;

namespace ImageHandler
{
    [ToolboxData("<{0}:wccIVal runat=server></{0}:wccIVal>"), DisplayName("ImageValidator")]
    public class wccIVal : System.Web.UI.WebControls.Image
    {
        string pathPage = "ImageValidator";

        [Bindable(true), Category("ImageHandler"), DefaultValue("ImageValidator"), Localizable(true)]
        public override string ImageUrl
        {
            get
            {
                return pathPage;
            }
        }

        /// <summary>
        /// Needs a request with session state, because it writes to HttpContext.Current.Session
        /// directly.
        /// </summary>
        public string New()
        {
            ImgValidator.Text = ImgValidator.makeStringValidation();
            // The image handler draws the code of this visitor's session, not the last one made.
            HttpContext.Current.Session["ImgValidator.Text"] = ImgValidator.Text;
            return ImgValidator.Text;
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
        }
    }
}
