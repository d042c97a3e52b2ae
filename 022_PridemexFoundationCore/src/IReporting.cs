using System.IO;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface base de uso para implementação de um relatório.
    /// O relatório ao implementar a interface IReporting poderá ser chamado através do método Print do
    /// serviço de relatório.
    /// </summary>
    public interface IReporting
    {
        /// <summary>
        /// Geração do Relatório.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        Stream Print(object source, EnumExportFormat format);
    
        /// <summary>
        /// Prints without a source argument, in the given export format.
        /// </summary>
        Stream DynamicPrint(EnumExportFormat format);

        /// <summary>
        /// Builds the report from the source and returns it as a ReportResult instead of a stream.
        /// </summary>
        ReportResult GetReport(object source);
    }
}
