/*
 * Binds the settlement-note layout rptNotaLiquidacao to the shared BaseReport printing, adding no
 * parameters of its own before delegating to the base Print.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Report;
using Pridemex.NewFramework;
using PortalTransparencia;
using System.Drawing.Printing;
using System.IO;

namespace Pridemex.PortalTransparencia.Report
{
    /// <summary>
    /// Document reporting.
    /// </summary>
    public class NotaLiquidacaoReport : BaseReport<rptNotaLiquidacao>, INotaLiquidacaoReport
    {
        public override Stream Print(object source, EnumExportFormat format)
        {
            return base.Print(source, format);
        }
    }
}
