using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface do Report Builder.
    /// </summary>
    public interface IReportBuilder
    {
        /// <summary>
        /// Parâmetros
        /// </summary>
        Dictionary<string, object> Parameters { get; }

        /// <summary>
        /// Exporta o relatório para o formato desejado e retorna em Stream.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        Stream ExportTo(EnumExportFormat format);

        /// <summary>
        /// Atribui a fonte de dados para geração do relatório.
        /// </summary>
        /// <param name="source">Fonte.</param>
        void SetDataSource(object source);
    }

    /// <summary>
    /// Interface do Report Builder.
    /// </summary>
    public interface IReportBuilder<out T> : IReportBuilder
    {
        /// <summary>
        /// Instância do Relatório
        /// </summary>
        T Report { get; }
    }
}
