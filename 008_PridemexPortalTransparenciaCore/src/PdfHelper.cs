using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Pridemex.PortalTransparencia.Core
{
    public class PdfHelper
    {
        /// <summary>
        /// Each page's text, in content order, is followed by a line break, and the whole result
        /// is normalized by FormatoPadrao: accents removed, upper case, trimmed.
        /// </summary>
        public static string GetString(byte[] binaryFile)
        {
            StringWriter output = new StringWriter();
            using (PdfDocument document = PdfDocument.Open(binaryFile))
            {
                foreach (Page page in document.GetPages())
                {
                    output.WriteLine(ContentOrderTextExtractor.GetText(page));
                }
            }
            return StringHelper.FormatoPadrao(output.ToString());
        }
    }
}
