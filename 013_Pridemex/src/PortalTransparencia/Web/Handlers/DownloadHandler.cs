/*
 * Serves byte arrays to the browser as file downloads. OpenFile stores the bytes in application
 * state under a random key and registers a startup script that opens this handler's URL in a new
 * window. ProcessRequest reads that key and the file name from the query, removes the entry and
 * sends the bytes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using Pridemex.NewFramework.Web;

namespace Pridemex.PortalTransparencia.Web.Handlers
{
    public class DownloadHandler : IHttpHandler
    {
        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string fileID = context.Request["FileID"].ToString();
            string fileName = context.Request["FileName"].ToString();
            // The bytes are taken out of application state once read, so each opened file stops
            // using memory after it is served.
            var fileBytes = (byte[])context.Application.TryGetValue(fileID);
            context.Application.Remove(fileID);

            context.Response.FileDownload(fileBytes, fileName);
        }

        public static void OpenFile(byte[] fileBytes, string fileName)
        {
            // create a script to open the file in a seperate window
            var page = NewFramework.Web.HttpHelper.Page;
            string fileID = NovoIdentificador();

            page.Application.TrySetValue(fileID, fileBytes);

            // Encoding the file name keeps spaces or an ampersand from breaking the query string.
            string downloadUrl = new System.Web.UI.WebControls.HyperLink().ResolveUrl("~/Handlers/DownloadHandler.ashx?FileID=" + fileID + "&FileName=" + HttpUtility.UrlEncode(fileName));

            // The URL sits inside single quotes, so it is escaped for a JavaScript string.
            string script =
              String.Format("window.open('{0}')", HttpUtility.JavaScriptStringEncode(downloadUrl));

            ScriptManager.RegisterStartupScript(page,
                                                page.GetType(),
                                                Guid.NewGuid().ToString(),
                                                script,
                                                true);
        }

        /// <summary>
        /// Turns 32 cryptographic random bytes into 64 hex characters with dashes removed, so bytes
        /// 0A FF give "0AFF".
        /// </summary>
        private static string NovoIdentificador()
        {
            byte[] bytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

    }
}
