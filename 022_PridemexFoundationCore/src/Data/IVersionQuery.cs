using System.Linq;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de Query por Versão.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IVersionQuery<T> : IIndexQuery<T>
    {
        /// <summary>
        /// Consulta por Índice e Versão.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="selectVersion"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        IQueryable<T> WhereByVersion(IQueryable<T> query, IQueryable<T> selectVersion, int? version = null);

        /// <summary>
        /// Consulta pelo maior registro de Versão.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        int MaxVersion(IQueryable<T> query, string key);

        /// <summary>
        /// Applies the version selection to the query; null means no specific version.
        /// </summary>
        IQueryable<T> QueryVersionSelector(IQueryable<T> query, int? version);
    }
}
