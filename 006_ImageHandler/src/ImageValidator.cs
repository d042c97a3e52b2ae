/*
 * Serves the verification image as a JPEG: reads the code stored in the session under
 * "ImgValidator.Text", has ImgValidator draw it, and writes the bitmap to the response.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

namespace ImageHandler
{
    public class ImageValidator : IHttpHandler, System.Web.SessionState.IReadOnlySessionState
    {
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "image/jpeg";
            context.Response.Clear();
            context.Response.BufferOutput = true;
            // A missing session entry arrives as null, so ImgValidator draws a newly generated
            // code instead.
            Bitmap i = ImgValidator.makeImageValidator(context.Session["ImgValidator.Text"] as string);
            i.Save(context.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            i.Dispose();
            context.Response.Flush();
        }
    }
}
