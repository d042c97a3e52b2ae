/*
 * Serves the current session's stored code, kept under the "ImgValidator.Text" key, as a JPEG
 * picture drawn by ImgValidator. The read-only session marker gives the handler read access to
 * Session.
 */
using System.Web;

namespace ImageHandler
{
    public class ImageValidator : IHttpHandler, System.Web.SessionState.IReadOnlySessionState
    {
        #region public methods

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "image/jpeg";
            context.Response.Clear();
            context.Response.BufferOutput = true;
            // A missing or non-string session value arrives as null, which the drawing pads out to
            // four blank characters.
            System.Drawing.Bitmap bitmap = ImgValidator.makeImageValidator(context.Session["ImgValidator.Text"] as string);
            bitmap.Save(context.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
            bitmap.Dispose();
            context.Response.Flush();
        }

        #endregion
    }
}
