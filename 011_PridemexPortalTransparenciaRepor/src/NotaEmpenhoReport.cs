using System.IO;
using Pridemex.Foundation.Report;
using Pridemex.NewFramework;
using PortalTransparencia;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Commitment note document.
    /// </summary>
    public class NotaEmpenhoReport : BaseReport<rptNotaEmpenho>, INotaEmpenhoReport
    {
        /// <summary>
        /// Passes straight through to the base report: the heading is the note's own Empenho text,
        /// so this layout sets no subtitle parameter.
        /// </summary>
        public override Stream Print(object source, EnumExportFormat format)
        {
            return base.Print(source, format);
        }
    }
}
