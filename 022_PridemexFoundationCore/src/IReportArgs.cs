using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Parâmetros para execução de relatórios.
    /// </summary>
    public interface IReportArgs
    {
        /// <summary>
        /// Formato de exportação do Relatório.
        /// </summary>
        EnumExportFormat Format { get; set; }

        /// <summary>
        /// Campo de ordenação.
        /// </summary>
        string OrderedFieldName { get; set; }
    }
}
