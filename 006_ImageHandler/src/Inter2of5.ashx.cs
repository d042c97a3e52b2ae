/*
 * HTTP handler that renders the 'code' query value as an interleaved 2 of 5 barcode GIF through
 * CBar.makeImage.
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
    public class Inter2of5 : IHttpHandler
    {
        public bool IsReusable
        {
            get {
                return false;
            }
        }        
        public void ProcessRequest(HttpContext context)
        {
            string mStringValidation = context.Request.QueryString["code"];
            // A missing or empty code falls back to '0', which CBar pads to the pair '00', so this
            // handler never passes an empty string to the barcode builder.
            if (mStringValidation == null || mStringValidation == string.Empty){
                mStringValidation = "0";
            }

            context.Response.ContentType = "image/gif";
            context.Response.Clear();
            context.Response.BufferOutput = true;
            Bitmap i = CBar.makeImage(mStringValidation);
            i.Save(context.Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);
            i.Dispose();
            context.Response.Flush();
        }
    }
}
