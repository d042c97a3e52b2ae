using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// One column of a listing: caption in the page header, the bound field in the detail band,
    /// and, when Summary is set, its sum (or count) in the report footer.
    /// </summary>
    internal sealed class LayoutColumn
    {
        public LayoutColumn(string caption, string field, float width, string format = null, SummaryFunc? summary = null)
        {
            Caption = caption;
            Field = field;
            Width = width;
            Format = format;
            Summary = summary;
        }

        public string Caption { get; private set; }
        public string Field { get; private set; }
        public float Width { get; private set; }
        public string Format { get; private set; }
        public SummaryFunc? Summary { get; private set; }
    }

    /// <summary>
    /// Builds the plain bands the layouts share: margins (the top one receives the header of
    /// BaseXtraReport), a report header with the title and the parameter lines, and either a listing
    /// (columns) or a form (caption and value pairs) bound to the model.
    /// </summary>
    internal static class ReportLayout
    {
        private const float Width = 650f;
        private const float Line = 15f;
        private static readonly Font Plain = new Font("Arial", 7f);
        private static readonly Font Bold = new Font("Arial", 7f, FontStyle.Bold);

        /// <summary>
        /// Margins and report header: the fixed title (none when null) and one line per parameter,
        /// each printing "[Parameters.name]".
        /// </summary>
        public static void Header(XtraReport report, string title, params string[] parameters)
        {
            report.Bands.Add(new TopMarginBand { HeightF = report.Margins.Top });
            report.Bands.Add(new BottomMarginBand { HeightF = report.Margins.Bottom });
            var header = new ReportHeaderBand();
            var top = 0f;
            if (title != null)
            {
                header.Controls.Add(Label(title, 0f, top, Width, new Font("Arial", 10f, FontStyle.Bold), TextAlignment.TopCenter));
                top += 20f;
            }
            foreach (var name in parameters)
            {
                report.Parameters.Add(new Parameter { Name = name });
                header.Controls.Add(Label("[Parameters." + name + "]", 0f, top, Width, Bold, TextAlignment.TopCenter));
                top += Line + 5f;
            }
            header.HeightF = top + 5f;
            report.Bands.Add(header);
        }

        /// <summary>Listing of the report's rows: captions on each page, one line per row, and a
        /// footer with the totals of the columns that have a Summary.</summary>
        public static void Table(XtraReport report, params LayoutColumn[] columns)
        {
            var pageHeader = new PageHeaderBand { HeightF = Line + 2f };
            pageHeader.Controls.Add(new XRLine { WidthF = Width, TopF = Line, HeightF = 2f });
            report.Bands.Add(pageHeader);
            Columns(report.Bands, pageHeader, columns);
        }

        /// <summary>A list property of each row (DataMember) printed below the row, with its own
        /// captions and totals.</summary>
        public static void List(XtraReport report, string dataMember, params LayoutColumn[] columns)
        {
            var list = new DetailReportBand { DataMember = dataMember };
            var header = new ReportHeaderBand { HeightF = Line + 5f };
            list.Bands.Add(header);
            Columns(list.Bands, header, columns);
            report.Bands.Add(list);
        }

        /// <summary>Detail band with caption / value pairs (given as caption, field, format triples),
        /// two to a line; a pair whose caption ends in "*" takes the whole line (the "*" is not
        /// printed).</summary>
        public static void Form(XtraReport report, params string[] captionFieldFormat)
        {
            var detail = new DetailBand();
            var top = 0f;
            var left = 0f;
            for (var i = 0; i + 2 < captionFieldFormat.Length; i += 3)
            {
                var caption = captionFieldFormat[i];
                var wide = caption.EndsWith("*");
                if (wide) caption = caption.TrimEnd('*');
                if (wide && left > 0f)
                {
                    top += Line;
                    left = 0f;
                }
                var valueWidth = wide ? Width - 110f : Width / 2 - 110f;
                detail.Controls.Add(Label(caption, left, top, 110f, Bold, TextAlignment.TopLeft));
                detail.Controls.Add(Bound(captionFieldFormat[i + 1], captionFieldFormat[i + 2], left + 110f, top, valueWidth, TextAlignment.TopLeft));
                left += wide ? Width : Width / 2;
                if (left >= Width)
                {
                    top += Line;
                    left = 0f;
                }
            }
            detail.HeightF = top + (left > 0f ? Line : 0f) + 5f;
            report.Bands.Add(detail);
        }

        private static void Columns(BandCollection bands, Band captions, LayoutColumn[] columns)
        {
            var detail = new DetailBand { HeightF = Line };
            var footer = new ReportFooterBand { HeightF = Line + 5f };
            footer.Controls.Add(new XRLine { WidthF = Width, HeightF = 2f });
            var left = 0f;
            foreach (var column in columns)
            {
                var align = column.Format != null && column.Format.StartsWith("{0:n") ? TextAlignment.TopRight : TextAlignment.TopLeft;
                captions.Controls.Add(Label(column.Caption, left, 0f, column.Width, Bold, align));
                detail.Controls.Add(Bound(column.Field, column.Format, left, 0f, column.Width, align));
                if (column.Summary.HasValue)
                {
                    var total = Bound(column.Field, column.Format, left, 3f, column.Width, align);
                    total.Font = Bold;
                    total.Summary = new XRSummary(SummaryRunning.Report, column.Summary.Value, column.Summary == SummaryFunc.Count ? "{0}" : column.Format);
                    footer.Controls.Add(total);
                }
                left += column.Width;
            }
            bands.Add(detail);
            if (footer.Controls.Count == 1) return;
            if (!columns[0].Summary.HasValue) footer.Controls.Add(Label("TOTAL", 0f, 3f, columns[0].Width, Bold, TextAlignment.TopLeft));
            bands.Add(footer);
        }

        private static XRLabel Label(string text, float left, float top, float width, Font font, TextAlignment align)
        {
            return new XRLabel { Text = text, LeftF = left, TopF = top, WidthF = width, HeightF = Line, Font = font, TextAlignment = align };
        }

        /// <summary>A field with "[...]" in it is a text whose [Field] parts print the row's fields.</summary>
        private static XRLabel Bound(string field, string format, float left, float top, float width, TextAlignment align)
        {
            if (field.Contains("[")) return Label(field, left, top, width, Plain, align);
            var label = Label(null, left, top, width, Plain, align);
            label.DataBindings.Add("Text", null, field, format);
            return label;
        }
    }
}
