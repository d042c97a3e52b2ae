/*
 * An Image control whose URL is fixed to the ImageValidator handler. New must run before the
 * browser fetches that URL, because it makes the four-letter code and stores it in the session
 * that the handler reads.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ImageHandler
{
    [ToolboxData("<{0}:wccIVal runat=server></{0}:wccIVal>")]
    [DisplayName("ImageValidator")]
    public class wccIVal : Image
    {
        [Bindable(true),
       Category("ImageHandler"),
        DefaultValue("ImageValidator"),
       Localizable(true)]
        public override string ImageUrl
        {
            get
            {
                return "ImageValidator";
            }
        }

        public string New()
        {
            ImgValidator.Text = ImgValidator.makeStringValidation();
            // The image handler draws the code of this visitor's session, not the last one made.
            System.Web.HttpContext.Current.Session["ImgValidator.Text"] = ImgValidator.Text;
            return ImgValidator.Text;
        }

        /// <summary>
        /// Left empty so nothing is written inside the image element.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
        }
    }
}
