/*
 * HTTP handler that returns the barcode for the "code" query-string value as a GIF built by
 * CBar.makeImage.
 */
using System.Web;
using System.Drawing;
namespace ImageHandler
{
    public class Inter2of5 : IHttpHandler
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
            string code = context.Request.QueryString["code"];
            // A missing or empty code falls back to "0", which the encoder pads to the pair "00".
            if (code == null || code == string.Empty)
            {
                code = "0";
            }

            context.Response.ContentType = "image/gif";
            context.Response.Clear();
            context.Response.BufferOutput = true;
            // The bitmap is disposed only after it has been written to the output stream.
            Bitmap bitmap = CBar.makeImage(code);
            bitmap.Save(context.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);
            bitmap.Dispose();
            context.Response.Flush();
        }
        #endregion
    }
}
