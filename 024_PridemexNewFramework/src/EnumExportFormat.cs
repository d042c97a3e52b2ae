using System.ComponentModel;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Define os tipos de formatos de exportação
    /// </summary>
    public enum EnumExportFormat
    {
        /// <summary>
        /// Description is the display label; values run from zero in declaration order.
        /// </summary>
        [Description("TEXTO")]
        Text,
        [Description("PDF")]
        PDF,
        [Description("EXCEL")]
        Excel,
        [Description("IMAGEM")]
        Image,
        [Description("CSV")]
        CSV,
    }
}
