// Plain stand-in for DevExpress XtraReports (DevExpress.XtraPrinting and DevExpress.Utils pieces),
// written from the callers in this repository (031 BaseXtraReport, 011 layouts): only the members
// they call. Not the maker's code.
namespace DevExpress.XtraPrinting
{
    /// <summary>Inner spacing of a control, in report units (hundredths of an inch).</summary>
    public struct PaddingInfo
    {
        private readonly int _left, _right, _top, _bottom;

        /// <summary>Kept with the control; the plain exports put no padding around text.</summary>
        public PaddingInfo(int left, int right, int top, int bottom)
        {
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
        }
    }

    /// <summary>What an XRPageInfo prints: the print date, the page number, or "number of total".</summary>
    public enum PageInfo
    {
        None,
        DateTime,
        Number,
        NumberOfTotal
    }

    public enum ImageSizeMode
    {
        StretchImage
    }

    /// <summary>Horizontal part (left, centre, right) decides where a cell's text is put.</summary>
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft
    }
}

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
