// Plain stand-in for DevExpress XtraReports, written from the callers in this repository (031,
// 011): the plain layout its exports write (internal, nothing here is called from outside). Not the
// maker's code: no renderer is rebuilt. A report is laid out as blocks (one per printed band), each
// holding cells (the text of one control, its value taken from the bound row, a parameter or a
// summary over the rows) at the control's position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal sealed class Cell
    {
        public float X, Y, Width, Height;
        /// <summary>Null for a rule (XRLine).</summary>
        public string Text;
        /// <summary>The bound or summed value behind Text (spreadsheets keep numbers as numbers).</summary>
        public object Value;
        public Font Font;
        public TextAlignment Alignment;
    }

    internal sealed class Block
    {
        public BandKind Kind;
        /// <summary>Top of the block on its page, in report units.</summary>
        public float Y;
        public float Height;
        public readonly List<Cell> Cells = new List<Cell>();

        /// <summary>The cells grouped into printed lines (same top), left to right.</summary>
        public IEnumerable<List<Cell>> Lines()
        {
            return Cells.GroupBy(c => Math.Round(c.Y)).OrderBy(g => g.Key).Select(g => g.OrderBy(c => c.X).ToList());
        }
    }

    internal sealed class Document
    {
        private sealed class Entry
        {
            public Band Band;
            public object Row;
            public IList Rows;
        }

        private static readonly Regex Field = new Regex(@"\[([^\[\]]+)\]");
        private readonly XtraReport _report;

        private Document(XtraReport report)
        {
            _report = report;
            Pages = new List<List<Block>>();
        }

        public string Name { get { return _report.Name; } }
        public float PageWidth { get { return _report.PageWidth; } }
        public float PageHeight { get { return _report.PageHeight; } }
        public float Left { get { return _report.Margins.Left; } }
        public List<List<Block>> Pages { get; private set; }

        public IEnumerable<Block> Blocks
        {
            get { return Pages.SelectMany(p => p); }
        }

        /// <summary>
        /// Paginated: the body is split into pages of the report's page height, the margin bands and
        /// the page header printed on each. Otherwise the whole report is one continuous page.
        /// </summary>
        public static Document Build(XtraReport report, bool paginate)
        {
            var document = new Document(report);
            var body = new List<Entry>();
            document.Collect(report.Bands, RowsOf(report.DataSource), body);

            var bands = report.Bands;
            var topHeight = Math.Max(report.Margins.Top, HeightOf(bands[BandKind.TopMargin]));
            var bottomHeight = Math.Max(report.Margins.Bottom, HeightOf(bands[BandKind.BottomMargin]));
            var headerHeight = HeightOf(bands[BandKind.PageHeader]);
            var footerHeight = HeightOf(bands[BandKind.PageFooter]);
            // Band heights come from HeightOf alone and never grow with their text: nothing here
            // reads CanGrow, CanShrink or KeepTogether, while DevExpress XtraReports stretches a
            // CanGrow label to fit its text and moves the controls below it down.
            var room = paginate ? report.PageHeight - topHeight - bottomHeight - headerHeight - footerHeight : float.MaxValue;

            var pages = new List<List<Entry>> { new List<Entry>() };
            var used = 0f;
            foreach (var entry in body)
            {
                var height = HeightOf(entry.Band);
                if (pages.Last().Count > 0 && used + height > room)
                {
                    pages.Add(new List<Entry>());
                    used = 0f;
                }
                pages.Last().Add(entry);
                used += height;
            }

            for (var i = 0; i < pages.Count; i++)
            {
                var page = new List<Block>();
                var y = 0f;
                Action<Band, object, IList, float> put = (band, row, rows, height) =>
                {
                    if (band == null) return;
                    var block = document.Render(band, row, rows, i, pages.Count);
                    block.Y = y;
                    block.Height = Math.Max(height, block.Height);
                    y += block.Height;
                    page.Add(block);
                };
                put(bands[BandKind.TopMargin], null, null, topHeight);
                if (bands[BandKind.TopMargin] == null) y = topHeight;
                // The report header (first of the body) prints above the first page header.
                var first = i == 0 && bands[BandKind.ReportHeader] != null ? 1 : 0;
                foreach (var entry in pages[i].Take(first)) put(entry.Band, entry.Row, entry.Rows, 0f);
                put(bands[BandKind.PageHeader], null, null, 0f);
                foreach (var entry in pages[i].Skip(first)) put(entry.Band, entry.Row, entry.Rows, 0f);
                // The page footer and bottom margin print the fields of the page's last row.
                var last = pages[i].LastOrDefault() ?? new Entry();
                if (paginate) y = report.PageHeight - bottomHeight - footerHeight;
                put(bands[BandKind.PageFooter], last.Row, last.Rows, 0f);
                put(bands[BandKind.BottomMargin], last.Row, last.Rows, 0f);
                document.Pages.Add(page);
            }
            return document;
        }

        private void Collect(BandCollection bands, IList rows, List<Entry> body)
        {
            var header = bands[BandKind.ReportHeader];
            if (header != null) body.Add(new Entry { Band = header, Row = rows.Count > 0 ? rows[0] : null, Rows = rows });
            var detail = bands[BandKind.Detail];
            foreach (var row in rows)
            {
                if (detail != null) body.Add(new Entry { Band = detail, Row = row, Rows = rows });
                foreach (var detailReport in bands.OfType<DetailReportBand>())
                    Collect(detailReport.Bands, RowsOf(ValueOf(row, detailReport.DataMember)), body);
            }
            var footer = bands[BandKind.ReportFooter];
            if (footer != null) body.Add(new Entry { Band = footer, Row = rows.Count > 0 ? rows[rows.Count - 1] : null, Rows = rows });
        }

        private static IList RowsOf(object source)
        {
            if (source == null) return new object[0];
            if (source is System.ComponentModel.IListSource) source = ((System.ComponentModel.IListSource) source).GetList();
            if (source is IEnumerable && !(source is string)) return ((IEnumerable) source).Cast<object>().ToList();
            return new[] { source };
        }

        private static float HeightOf(Band band)
        {
            return band == null ? 0f : Math.Max(band.HeightF, Extent(band.Controls, 0f));
        }

        private static float Extent(XRControlCollection controls, float top)
        {
            var extent = 0f;
            foreach (var control in controls)
                extent = Math.Max(extent, Math.Max(top + control.TopF + control.HeightF, Extent(control.Controls, top + control.TopF)));
            return extent;
        }

        private Block Render(Band band, object row, IList rows, int pageIndex, int pageCount)
        {
            var block = new Block { Kind = band.Kind, Height = HeightOf(band) };
            Place(block, band.Controls, 0f, 0f, row, rows ?? new object[0], pageIndex, pageCount);
            return block;
        }

        private void Place(Block block, XRControlCollection controls, float left, float top, object row, IList rows, int pageIndex, int pageCount)
        {
            foreach (var control in controls)
            {
                // Picture boxes are dropped, so no image reaches any output of this stub, whereas
                // DevExpress XtraReports prints an XRPictureBox's image in its report documents
                // and exports.
                if (control.CancelOnPage(pageIndex, pageCount) || control is XRPictureBox) continue;
                if (control is XRPanel)
                {
                    Place(block, control.Controls, left + control.LeftF, top + control.TopF, row, rows, pageIndex, pageCount);
                    continue;
                }
                var cell = new Cell
                {
                    X = left + control.LeftF, Y = top + control.TopF, Width = control.WidthF, Height = control.HeightF,
                    Font = control.Font, Alignment = control.TextAlignment
                };
                var pageInfo = control as XRPageInfo;
                if (pageInfo != null)
                    cell.Text = PageText(pageInfo, pageIndex, pageCount);
                else if (!(control is XRLine))
                    Fill(cell, control, row, rows);
                block.Cells.Add(cell);
            }
        }

        private static string PageText(XRPageInfo pageInfo, int pageIndex, int pageCount)
        {
            switch (pageInfo.PageInfo)
            {
                case PageInfo.DateTime:
                    return string.Format(CultureInfo.CurrentCulture, pageInfo.Format ?? "{0}", DateTime.Now);
                case PageInfo.Number:
                case PageInfo.NumberOfTotal:
                    return string.Format(CultureInfo.CurrentCulture, pageInfo.Format ?? "{0} / {1}", pageIndex + 1, pageCount);
                default:
                    return string.Empty;
            }
        }

        /// <summary>A "Text" binding gives the field of the row (or the summary over the rows);
        /// without one the label's Text prints, with its [Parameters.x] / [Field] replaced.</summary>
        private void Fill(Cell cell, XRControl control, object row, IList rows)
        {
            var binding = control.DataBindings["Text"];
            if (binding == null)
            {
                cell.Text = Field.Replace(control.Text ?? string.Empty, m =>
                {
                    var member = m.Groups[1].Value;
                    var known = member.StartsWith("Parameters.") ? _report.Parameters[member.Substring(11)] != null : Has(row, member);
                    return known ? Format(ValueOf(row, member), null) : m.Value;
                });
                return;
            }
            var label = control as XRLabel;
            var summary = label == null ? null : label.Summary;
            if (summary == null)
            {
                cell.Value = ValueOf(row, binding.DataMember);
                cell.Text = Format(cell.Value, binding.FormatString);
                return;
            }
            if (summary.Func == SummaryFunc.Count)
                cell.Value = rows.Count;
            else
                cell.Value = rows.Cast<object>().Select(r => ValueOf(r, binding.DataMember)).Where(v => v != null)
                                 .Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
            cell.Text = Format(cell.Value, summary.FormatString ?? binding.FormatString);
        }

        private static string Format(object value, string format)
        {
            if (value == null) return string.Empty;
            return string.IsNullOrEmpty(format)
                ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, format, value);
        }

        /// <summary>"Parameters.name" is the report parameter; anything else a property path of the row.</summary>
        private object ValueOf(object row, string member)
        {
            if (string.IsNullOrEmpty(member)) return row;
            if (member.StartsWith("Parameters."))
            {
                var parameter = _report.Parameters[member.Substring(11)];
                return parameter == null ? null : parameter.Value;
            }
            var value = row;
            foreach (var name in member.Split('.'))
            {
                if (value == null) return null;
                var view = value as System.Data.DataRowView;
                if (view != null)
                {
                    value = view.Row.Table.Columns.Contains(name) ? view[name] : null;
                    continue;
                }
                var property = value.GetType().GetProperty(name);
                value = property == null ? null : property.GetValue(value, null);
            }
            return value;
        }

        private static bool Has(object row, string member)
        {
            var view = row as System.Data.DataRowView;
            if (view != null) return view.Row.Table.Columns.Contains(member.Split('.')[0]);
            return row != null && row.GetType().GetProperty(member.Split('.')[0]) != null;
        }
    }
}
