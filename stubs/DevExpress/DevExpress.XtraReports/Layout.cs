// Plain stand-in for DevExpress XtraReports: what 018's report page (wfReportViewer) calls on a report
// it loads from a layout file (LoadLayout, FindControl on a band, PageFooterBand, CreateDocument).
// Not the maker's code and not its file format: a layout is this stand-in's own small text, one
// line each, blank lines and lines starting with # ignored:
//   band <TopMargin|ReportHeader|PageHeader|Detail|ReportFooter|PageFooter|BottomMargin> [name] [height]
//   label <name> <left> <top> <width> <text>     (the text may name fields of the row as [field])
// Labels belong to the band above them.
using System;
using System.Globalization;
using System.IO;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Printed at the bottom of every page, above the bottom margin.</summary>
    public class PageFooterBand : Band
    {
        internal override BandKind Kind { get { return BandKind.PageFooter; } }
    }

    public partial class XRControl
    {
        /// <summary>This control or one inside it of that Name.</summary>
        public XRControl FindControl(string name, bool ignoreCase)
        {
            return XtraReport.Find(this, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }
    }

    public partial class XtraReport
    {
        /// <summary>The paginated document of the last CreateDocument.</summary>
        internal Document PrintedDocument { get; private set; }

        /// <summary>Replaces the bands with those of the layout file.</summary>
        public void LoadLayout(string path)
        {
            Bands.Clear();
            Band band = null;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var part = line.Split(new[] { ' ' }, 6, StringSplitOptions.RemoveEmptyEntries);
                if (part[0] == "band")
                {
                    band = NewBand(part[1]);
                    band.Name = part.Length > 2 ? part[2] : part[1];
                    if (part.Length > 3) band.HeightF = float.Parse(part[3], CultureInfo.InvariantCulture);
                    Bands.Add(band);
                }
                else if (part[0] == "label")
                {
                    band.Controls.Add(new XRLabel
                    {
                        Name = part[1],
                        LeftF = float.Parse(part[2], CultureInfo.InvariantCulture),
                        TopF = float.Parse(part[3], CultureInfo.InvariantCulture),
                        WidthF = float.Parse(part[4], CultureInfo.InvariantCulture),
                        HeightF = 18,
                        Text = part.Length > 5 ? part[5] : string.Empty
                    });
                }
                else
                    throw new InvalidDataException(path + ": unknown line '" + line + "'");
            }
        }

        /// <summary>Lays the report out in pages with its current data source.</summary>
        public void CreateDocument()
        {
            PrintedDocument = Document.Build(this, true);
        }

        private static Band NewBand(string kind)
        {
            switch ((BandKind) Enum.Parse(typeof(BandKind), kind))
            {
                case BandKind.TopMargin: return new TopMarginBand();
                case BandKind.ReportHeader: return new ReportHeaderBand();
                case BandKind.PageHeader: return new PageHeaderBand();
                case BandKind.Detail: return new DetailBand();
                case BandKind.ReportFooter: return new ReportFooterBand();
                case BandKind.PageFooter: return new PageFooterBand();
                case BandKind.BottomMargin: return new BottomMarginBand();
                default: throw new InvalidDataException("band " + kind);
            }
        }
    }
}
