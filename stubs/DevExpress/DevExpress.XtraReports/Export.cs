// Plain stand-in for DevExpress XtraReports, written from the callers in this repository (031,
// 011): the export writers (internal, nothing here is called from outside). Not the maker's code.
// Each writer puts the laid-out lines of Document.cs into a simple document of its format; PDF
// writing is handed to the served package iTextSharp.LGPLv2.Core.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DevExpress.XtraPrinting;
using iTextSharp.text.pdf;

namespace DevExpress.XtraReports.UI
{
    internal static class Export
    {
        private const float Point = 0.72f;
        private static readonly Encoding Utf8 = new UTF8Encoding(true);

        public static void Pdf(Document document, Stream stream)
        {
            var pdf = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(document.PageWidth * Point, document.PageHeight * Point), 0, 0, 0, 0);
            var writer = PdfWriter.GetInstance(pdf, stream);
            writer.CloseStream = false;
            pdf.Open();
            // Every text cell is set in Helvetica or Helvetica-Bold, whatever font family the
            // control names, and over-long text is cut one character at a time until it fits the
            // cell width; DevExpress instead draws each control in its own font.
            var regular = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            var bold = BaseFont.CreateFont(BaseFont.HELVETICA_BOLD, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            for (var i = 0; i < document.Pages.Count; i++)
            {
                if (i > 0) pdf.NewPage();
                writer.PageEmpty = false;
                var content = writer.DirectContent;
                foreach (var block in document.Pages[i])
                foreach (var cell in block.Cells)
                {
                    var x = (document.Left + cell.X) * Point;
                    var top = (document.PageHeight - block.Y - cell.Y) * Point;
                    var width = cell.Width * Point;
                    if (cell.Text == null)
                    {
                        content.SetGrayStroke(0.5f);
                        content.SetLineWidth(0.5f);
                        content.MoveTo(x, top);
                        content.LineTo(x + width, top);
                        content.Stroke();
                        continue;
                    }
                    var font = cell.Font != null && cell.Font.Bold ? bold : regular;
                    var size = cell.Font != null ? cell.Font.SizeInPoints : 8f;
                    var text = cell.Text;
                    while (text.Length > 0 && width > 0 && font.GetWidthPoint(text, size) > width)
                        text = text.Substring(0, text.Length - 1);
                    var align = AlignmentOf(cell.Alignment);
                    var at = align == StringAlignment.Far ? x + width : align == StringAlignment.Center ? x + width / 2 : x;
                    content.BeginText();
                    content.SetFontAndSize(font, size);
                    content.ShowTextAligned(align == StringAlignment.Far ? PdfContentByte.ALIGN_RIGHT
                                            : align == StringAlignment.Center ? PdfContentByte.ALIGN_CENTER : PdfContentByte.ALIGN_LEFT,
                                            text, at, top - size, 0);
                    content.EndText();
                }
            }
            pdf.Close();
        }

        /// <summary>Excel 2003 XML spreadsheet (opens as .xls); numeric values go in as numbers.</summary>
        public static void Xls(Document document, Stream stream)
        {
            // This writes an Excel 2003 XML spreadsheet as UTF-8 text with a single worksheet,
            // unlike DevExpress, whose ExportToXls writes a binary XLS workbook.
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var xml = XmlWriter.Create(stream, settings))
            {
                xml.WriteStartDocument();
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("", "Workbook", ss);
                xml.WriteAttributeString("xmlns", "ss", null, ss);
                xml.WriteStartElement("", "Worksheet", ss);
                xml.WriteAttributeString("ss", "Name", ss, new string(document.Name.Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(31).ToArray()));
                xml.WriteStartElement("", "Table", ss);
                foreach (var line in TextLines(document))
                {
                    xml.WriteStartElement("", "Row", ss);
                    foreach (var cell in line)
                    {
                        var number = IsNumber(cell.Value);
                        xml.WriteStartElement("", "Cell", ss);
                        xml.WriteStartElement("", "Data", ss);
                        xml.WriteAttributeString("ss", "Type", ss, number ? "Number" : "String");
                        xml.WriteString(number ? Convert.ToString(cell.Value, CultureInfo.InvariantCulture) : cell.Text);
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndDocument();
            }
        }

        /// <summary>One record per printed line, separated by the culture's list separator.</summary>
        public static void Csv(Document document, Stream stream)
        {
            var separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            using (var writer = new StreamWriter(stream, Utf8, 1024, true))
                foreach (var line in TextLines(document))
                    writer.WriteLine(string.Join(separator, line.Select(c => Quote(c.Text, separator))));
        }

        public static void Text(Document document, Stream stream)
        {
            using (var writer = new StreamWriter(stream, Utf8, 1024, true))
                for (var i = 0; i < document.Pages.Count; i++)
                {
                    if (i > 0) writer.Write('\f');
                    foreach (var line in document.Pages[i].SelectMany(b => b.Lines()))
                    {
                        if (line.All(c => c.Text == null))
                            writer.WriteLine(new string('-', Math.Max(1, (int) (line.Max(c => c.Width) / 8))));
                        else if (line.Any(c => !string.IsNullOrEmpty(c.Text)))
                            writer.WriteLine(string.Join("\t", line.Where(c => c.Text != null).Select(c => c.Text)).TrimEnd('\t'));
                    }
                }
        }

        /// <summary>Page width wide (one pixel a report unit), every block under the other.</summary>
        public static void Image(Document document, Stream stream, ImageFormat format)
        {
            var blocks = document.Blocks.ToList();
            var height = blocks.Count == 0 ? 1 : (int) Math.Ceiling(blocks.Max(b => b.Y + b.Height));
            using (var bitmap = new Bitmap(Math.Max(1, (int) document.PageWidth), Math.Max(1, height)))
            {
                bitmap.SetResolution(100f, 100f);
                using (var graphics = Graphics.FromImage(bitmap))
                using (var plain = new Font("Arial", 8f))
                {
                    graphics.Clear(Color.White);
                    graphics.PageUnit = GraphicsUnit.Pixel;
                    foreach (var block in blocks)
                    foreach (var cell in block.Cells)
                    {
                        var rect = new RectangleF(document.Left + cell.X, block.Y + cell.Y, cell.Width, cell.Height);
                        if (cell.Text == null)
                            graphics.DrawLine(Pens.Gray, rect.Left, rect.Top, rect.Right, rect.Top);
                        else
                            using (var layout = new StringFormat(StringFormatFlags.NoWrap) { Alignment = AlignmentOf(cell.Alignment) })
                                graphics.DrawString(cell.Text, cell.Font ?? plain, Brushes.Black, rect, layout);
                    }
                }
                bitmap.Save(stream, format);
            }
        }

        /// <summary>The printed lines that hold text, without rules.</summary>
        private static System.Collections.Generic.IEnumerable<System.Collections.Generic.List<Cell>> TextLines(Document document)
        {
            return document.Blocks.SelectMany(b => b.Lines())
                           .Select(l => l.Where(c => c.Text != null).ToList())
                           .Where(l => l.Any(c => c.Text.Length > 0));
        }

        private static StringAlignment AlignmentOf(TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.TopRight: return StringAlignment.Far;
                case TextAlignment.TopCenter: return StringAlignment.Center;
                default: return StringAlignment.Near;
            }
        }

        private static bool IsNumber(object value)
        {
            return value is decimal || value is double || value is float || value is int || value is long || value is short;
        }

        private static string Quote(string text, string separator)
        {
            if (text.IndexOf('"') < 0 && text.IndexOf(separator, StringComparison.Ordinal) < 0 && text.IndexOf('\n') < 0) return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
