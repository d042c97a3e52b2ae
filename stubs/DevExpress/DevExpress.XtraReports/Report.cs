// Plain stand-in for DevExpress XtraReports (the report and its bands), written from the callers
// in this repository (031 BaseXtraReport and XtraReportAdapter, 011 layouts): only the members they
// call. Not the maker's code: no renderer is rebuilt. The exports lay the bands out as plain lines
// (Document.cs) and write them in a simple document of the asked format (Export.cs).
using System;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind
    {
        TopMargin,
        ReportHeader,
        PageHeader,
        Detail,
        DetailReport,
        ReportFooter,
        PageFooter,
        BottomMargin
    }

    public abstract class Band : XRControl
    {
        internal abstract BandKind Kind { get; }
    }

    /// <summary>Printed at the top of every page (in the page's top margin and below it when its
    /// controls reach further down).</summary>
    public class TopMarginBand : Band
    {
        internal override BandKind Kind { get { return BandKind.TopMargin; } }
    }

    public class BottomMarginBand : Band
    {
        internal override BandKind Kind { get { return BandKind.BottomMargin; } }
    }

    /// <summary>Printed once before the rows (bound to the first row).</summary>
    public class ReportHeaderBand : Band
    {
        internal override BandKind Kind { get { return BandKind.ReportHeader; } }
    }

    /// <summary>Printed below the top margin of every page (column captions).</summary>
    public class PageHeaderBand : Band
    {
        internal override BandKind Kind { get { return BandKind.PageHeader; } }
    }

    /// <summary>Printed once for every row of the data source.</summary>
    public class DetailBand : Band
    {
        internal override BandKind Kind { get { return BandKind.Detail; } }
    }

    /// <summary>Printed once after the rows (its summaries run over them).</summary>
    public class ReportFooterBand : Band
    {
        internal override BandKind Kind { get { return BandKind.ReportFooter; } }
    }

    /// <summary>A report inside the detail: for every row of its parent, its own bands print the
    /// rows of the list that DataMember names on that row.</summary>
    public class DetailReportBand : Band
    {
        private readonly BandCollection _bands = new BandCollection();

        internal override BandKind Kind { get { return BandKind.DetailReport; } }
        public string DataMember { get; set; }

        public BandCollection Bands
        {
            get { return _bands; }
        }
    }

    public class BandCollection : Collection<Band>
    {
        /// <summary>The first band of that kind, or null when the report has none.</summary>
        public Band this[BandKind kind]
        {
            get
            {
                foreach (var band in this)
                    if (band.Kind == kind) return band;
                return null;
            }
        }
    }

    /// <summary>
    /// A report: bands with their controls, parameters and a data source (a list of rows, or one
    /// object). A layout derives from it and builds its bands in its constructor.
    /// </summary>
    public partial class XtraReport
    {
        private readonly BandCollection _bands = new BandCollection();
        private readonly ParameterCollection _parameters = new ParameterCollection();

        public XtraReport()
        {
            Name = GetType().Name;
            PageWidth = 850;
            PageHeight = 1100;
            Margins = new Margins(100, 100, 100, 100);
        }

        public string Name { get; set; }
        public object DataSource { get; set; }
        /// <summary>Letter paper by default: 850 x 1100 units.</summary>
        public int PageWidth { get; set; }
        internal int PageHeight { get; set; }
        public Margins Margins { get; set; }

        public BandCollection Bands
        {
            get { return _bands; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
        }

        /// <summary>The band or control of that Name, searched through every band and panel.</summary>
        public XRControl FindControl(string name, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var band in Bands)
            {
                var found = Find(band, name, comparison);
                if (found != null) return found;
            }
            return null;
        }

        internal static XRControl Find(XRControl control, string name, StringComparison comparison)
        {
            if (string.Equals(control.Name, name, comparison)) return control;
            foreach (var child in control.Controls)
            {
                var found = Find(child, name, comparison);
                if (found != null) return found;
            }
            var detailReport = control as DetailReportBand;
            if (detailReport == null) return null;
            foreach (var band in detailReport.Bands)
            {
                var found = Find(band, name, comparison);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>A PDF document, one page per printed page.</summary>
        public void ExportToPdf(Stream stream)
        {
            Export.Pdf(Document.Build(this, true), stream);
        }

        /// <summary>An Excel 2003 XML spreadsheet: one row per printed line, numbers as numbers.</summary>
        public void ExportToXls(Stream stream)
        {
            Export.Xls(Document.Build(this, false), stream);
        }

        public void ExportToCsv(Stream stream)
        {
            Export.Csv(Document.Build(this, false), stream);
        }

        /// <summary>UTF-8 text, one line per printed line, cells separated by tabs.</summary>
        public void ExportToText(Stream stream)
        {
            Export.Text(Document.Build(this, false), stream);
        }

        /// <summary>The whole report as one picture (page width, every line under the other).</summary>
        public void ExportToImage(Stream stream, ImageFormat format)
        {
            Export.Image(Document.Build(this, false), stream, format);
        }
    }
}
