/*
 * Sends a byte array to the browser as a file attachment and then ends the request.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Pridemex.NewFramework.Web
{
    public static class ResponseExtenstions 
    {
        #region FileDownload

        public static void FileDownload(this HttpResponse response, Byte[] fileBytes)
        {
            // The name carries the local time to the second, and its .txt extension decides the
            // content type.
            var fileName = String.Format("download_{0}.txt", DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss"));
            response.FileDownload(fileBytes, fileName);
        }

        public static void FileDownload(this HttpResponse response, Byte[] fileBytes, String fileName)
        {
            // Clearing discards output already buffered, and buffering is turned off so the bytes
            // stream out; response.End aborts the rest of request processing, so page code after
            // this call does not run.
            response.Clear();
            response.Cache.SetCacheability(HttpCacheability.Public);
            response.BufferOutput = false;
            response.AddHeader("content-disposition", String.Format("attachment;filename={0}", fileName));
            response.AddHeader("content-length", fileBytes.Length.ToString());
            response.ContentType = ResponseHelper.GetContentType(fileName);
            response.BinaryWrite(fileBytes);
            response.End();
        }

        #endregion
    }
}
