using iTextSharp.text.pdf.parser;
using System.IO;
using iTextSharp.text.pdf;

namespace Pridemex.PortalTransparencia.Core
{
    public class PdfHelper
    {
        /// <summary>
        /// iTextSharp numbers pages from 1, so the loop runs 1..NumberOfPages inclusive. Each
        /// page's text is followed by a line break, and the whole result is normalized by
        /// FormatoPadrao: accents removed, upper case, trimmed.
        /// </summary>
        public static string GetString(byte[] binaryFile)
        {
            PdfReader reader = new PdfReader(binaryFile);

            StringWriter output = new StringWriter();
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                output.WriteLine(PdfTextExtractor.GetTextFromPage(reader, i, new SimpleTextExtractionStrategy()));
            }
            return StringHelper.FormatoPadrao(output.ToString());
        }
    }
}
