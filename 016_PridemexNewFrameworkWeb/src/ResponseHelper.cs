/*
 * Maps a file name's extension to the MIME type string for an HTTP response, and falls back to the
 * generic binary type for any extension not listed.
 */
using System;
using System.IO;

namespace Pridemex.NewFramework.Web
{
    public static class ResponseHelper 
    {
        public static String GetContentType(String fileName)
        {
            String contentType;
            // Path.GetExtension keeps the leading dot and ToLower makes matching case-insensitive,
            // so "Report.PDF" gives ".pdf" and then "application/pdf". A null file name makes
            // ToLower throw.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".png":
                    contentType = "image/png";
                    break;
                case ".txt":
                    // .txt is served as text/plain.
                    contentType = "text/plain";
                    break;
                case ".doc":
                    contentType = "application/msword";
                    break;
                case ".docx":
                    contentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    break;
                case ".xls":
                    contentType = "application/vnd.ms-excel";
                    break;
                case ".xlsx":
                    contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    break;
                case ".pdf":
                    contentType = "application/pdf";
                    break;
                case ".xml":
                    contentType = "text/xml";
                    break;
                // Unlisted extensions, and names with no extension (where GetExtension returns an
                // empty string), get application/octet-stream.
                default:
                    contentType = "application/octet-stream";
                    break;
            }
            return contentType;
        }
    }
}
