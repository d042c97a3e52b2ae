/*
 * Provides string extensions that normalize text, map export formats to file extensions in both
 * directions, and turn a small bracket markup into HTML. ConvertToHtml encodes the input first and
 * then replaces markers with tags. LinkPermitido decides whether a link body becomes an anchor.
 */
using System;
using System.Net;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static class StringHelper
    {
        public static string FormatoPadrao(this string s)
        {
            return s.RemoveAcents().ToUpper().Trim();
        }
        /// <summary>
        /// An unlisted format does not return fileName at all.
        /// </summary>
        public static string Extensao(this string fileName, EnumExportFormat format)
        { 
            switch (format)
            {
                case EnumExportFormat.Excel:
                    return  fileName + ".xls";
                case EnumExportFormat.Image:
                    return fileName + ".jpg";
                case EnumExportFormat.PDF:
                    return fileName + ".pdf";
                case EnumExportFormat.Text:
                    return fileName + ".txt";
                case EnumExportFormat.CSV:
                    return fileName + ".csv"; 
                default:
                    return string.Empty;
            }
        }
        public static EnumExportFormat GetExportFormat(this string fileName)
        { 
            // Reads exactly four characters from the last dot. "relatorio.xlsx" gives ".xls" and
            // Excel, while "foto.jpeg" gives ".jpe" and falls back to PDF. No dot, or fewer than
            // four characters from the dot as in "a.cs", also yields PDF.
            int _poz = fileName.LastIndexOf('.');
            if(_poz != -1 && fileName.Length - _poz >= 4)
            {
                string _extensao = fileName.Substring(_poz, 4).ToLower();
                switch (_extensao)
                {
                    case ".csv": return EnumExportFormat.CSV;
                    case ".xls": return EnumExportFormat.Excel;
                    case ".jpg": return EnumExportFormat.Image;
                    case ".pdf": return EnumExportFormat.PDF;
                    case ".txt": return EnumExportFormat.Text;
                }
            }
            return EnumExportFormat.PDF;
        }
        public static string ConvertToHtml(this string text)
        { 
            string negritoInicio = "[negrito]";
            string negritoFim = "[fim negrito]";
            
            string italicoInicio = "[italico]";
            string italicoFim = "[fim italico]";

            // Encoding first makes any markup already in the text appear as literal characters.
            // The bracket markers contain no characters that HtmlEncode alters, so they still
            // match below.
            text = WebUtility.HtmlEncode(text);
            text = text.Replace(negritoInicio, "<b>").Replace(negritoFim, "</b>").Replace(italicoInicio, "<i>").Replace(italicoFim, "</i>").Replace("\r\n", "<br/>").Replace("\n", "<br/>");
            // Here 6 is the length of "[link]", so the substring is the text between the markers.
            // Replace swaps every identical marked-up occurrence at once, and i then jumps to the
            // closing marker.
            for(int i=0; i < text.Length; i++)
            {
                string linkInicio = "[link]";
                string linkFim = "[fim link]";

                int pLinkInicio = text.IndexOf(linkInicio, i);
                int pLinkFim = text.IndexOf(linkFim, i);
                if(pLinkInicio != -1 && pLinkFim > pLinkInicio)
                {
                    string link = text.Substring(pLinkInicio + 6, pLinkFim - pLinkInicio - 6);
                    // The body is decoded and trimmed only for the check; the anchor uses the
                    // encoded body for both href and text. A rejected body stays as plain text
                    // without its markers.
                    string ancora = LinkPermitido(WebUtility.HtmlDecode(link).Trim())
                        ? "<a href=\"" + link + "\" target=\"_blank\">" + link + "</a>"
                        : link;
                    text = text.Replace(linkInicio + link + linkFim, ancora);
                    i = pLinkFim;
                }
            }
            return text;
        }
        /// <summary>
        /// Accepts absolute URIs with http, https, mailto or ftp schemes, and colon-free text such
        /// as "pagina.html". "javascript:x" parses with another scheme and is rejected.
        /// </summary>
        private static bool LinkPermitido(string link)
        {
            Uri uri;
            if (Uri.TryCreate(link, UriKind.Absolute, out uri))
            {
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                    || uri.Scheme == Uri.UriSchemeMailto || uri.Scheme == Uri.UriSchemeFtp;
            }
            return link.IndexOf(':') == -1;
        }

    }
}
