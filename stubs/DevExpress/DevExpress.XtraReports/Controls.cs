// Plain stand-in for DevExpress XtraReports (report controls and parameters), written from
// the callers in this repository (031 BaseXtraReport, 011 layouts): only the members they call.
// Not the maker's code. Positions and sizes are report units (hundredths of an inch).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);

    /// <summary>Raised for a control each time it is put on a page; Cancel leaves it out of that page.</summary>
    public class PrintOnPageEventArgs : EventArgs
    {
        internal PrintOnPageEventArgs(int pageIndex, int pageCount)
        {
            PageIndex = pageIndex;
            PageCount = pageCount;
        }

        public int PageIndex { get; private set; }
        public int PageCount { get; private set; }
        public bool Cancel { get; set; }
    }

    public partial class XRControl
    {
        private readonly XRControlCollection _controls = new XRControlCollection();
        private readonly XRBindingCollection _dataBindings = new XRBindingCollection();

        public string Name { get; set; }
        public virtual string Text { get; set; }
        /// <summary>Null prints in the report's plain default font.</summary>
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Color ForeColor { get; set; }
        public float TopF { get; set; }
        public float LeftF { get; set; }
        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }

        public PointFloat LocationFloat
        {
            get { return new PointFloat(LeftF, TopF); }
            set { LeftF = value.X; TopF = value.Y; }
        }

        public SizeF SizeF
        {
            get { return new SizeF(WidthF, HeightF); }
            set { WidthF = value.Width; HeightF = value.Height; }
        }

        public XRControlCollection Controls
        {
            get { return _controls; }
        }

        /// <summary>Only the "Text" binding is read: the label prints that field of the current row.</summary>
        public XRBindingCollection DataBindings
        {
            get { return _dataBindings; }
        }

        public event PrintOnPageEventHandler PrintOnPage;

        /// <summary>True when a PrintOnPage handler cancelled the control on this page.</summary>
        internal bool CancelOnPage(int pageIndex, int pageCount)
        {
            if (PrintOnPage == null) return false;
            var e = new PrintOnPageEventArgs(pageIndex, pageCount);
            PrintOnPage(this, e);
            return e.Cancel;
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
    }

    /// <summary>Binds a control property to a field of the data source (a property path such as
    /// "Vinculo.Descricao"), or to a report parameter as "Parameters.name".</summary>
    public class XRBinding
    {
        internal XRBinding(string propertyName, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; private set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        /// <summary>dataSource is not read: the field comes from the report's DataSource.</summary>
        public void Add(string propertyName, object dataSource, string dataMember, string formatString)
        {
            Add(new XRBinding(propertyName, dataMember, formatString));
        }

        internal XRBinding this[string propertyName]
        {
            get
            {
                foreach (var binding in this)
                    if (binding.PropertyName == propertyName) return binding;
                return null;
            }
        }
    }

    public enum SummaryRunning
    {
        Report
    }

    public enum SummaryFunc
    {
        Sum,
        Count
    }

    /// <summary>A label in a footer with a Summary prints the sum (or count) of its bound field over
    /// the rows of its report (or of its detail report band).</summary>
    public class XRSummary
    {
        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString)
        {
            Running = running;
            Func = func;
            FormatString = formatString;
        }

        public SummaryRunning Running { get; private set; }
        public SummaryFunc Func { get; private set; }
        public string FormatString { get; private set; }
    }

    /// <summary>Prints Text; "[Parameters.name]" and "[Field]" inside it are replaced by their values.</summary>
    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        /// <summary>Kept; a label prints in its set width.</summary>
        public bool AutoWidth { get; set; }
        public XRSummary Summary { get; set; }
    }

    public class XRPanel : XRControl
    {
    }

    /// <summary>Prints the print date or the page number through Format ("{0}" = number or date,
    /// "{1}" = page count). RunningBand is kept but numbering always runs over the whole report.</summary>
    public class XRPageInfo : XRControl
    {
        public PageInfo PageInfo { get; set; }
        public string Format { get; set; }
        public Band RunningBand { get; set; }
    }

    /// <summary>Kept in the layout; the plain exports print no images.</summary>
    public class XRPictureBox : XRControl
    {
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    /// <summary>A horizontal rule across its width.</summary>
    public class XRLine : XRControl
    {
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>Null when the report has no parameter of that name.</summary>
        public Parameter this[string name]
        {
            get
            {
                foreach (var parameter in this)
                    if (string.Equals(parameter.Name, name, StringComparison.Ordinal)) return parameter;
                return null;
            }
        }
    }
}
