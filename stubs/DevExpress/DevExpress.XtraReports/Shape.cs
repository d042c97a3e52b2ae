// Plain stand-in for DevExpress XtraReports shapes (XRShape with a line shape), written from the
// caller in 036 (clsRelatorioHeader): only the members it calls. Not the maker's code: a shape
// prints as a rule across its width, like XRLine.
namespace DevExpress.XtraPrinting.Shape
{
    public abstract class ShapeBase
    {
    }

    public class ShapeLine : ShapeBase
    {
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XRShape : XRLine
    {
        public DevExpress.XtraPrinting.Shape.ShapeBase Shape { get; set; }
        public int Angle { get; set; }
        public int LineWidth { get; set; }
    }
}
