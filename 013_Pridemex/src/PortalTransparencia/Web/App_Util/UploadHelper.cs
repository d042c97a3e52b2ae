/*
 * Cleans file names by deleting a fixed set of punctuation characters with one regex.
 */
using System;
using System.Text.RegularExpressions;

namespace Pridemex.PortalTransparencia.Web.App_Util
{
    public class UploadHelper
    {
        public static string FileNameCleaner(string fileName)
        {
            string basefile = RemoveSpecials(fileName);

            return basefile;
        }

        public static string RemoveSpecials(string s)
        {
            // Each listed character is removed wherever it occurs: "a(1).pdf" becomes "a1.pdf".
            Regex rx = new Regex("([,;~^´'#$?!(){}])");
            return rx.Replace(s, string.Empty);
        }
    }
}
