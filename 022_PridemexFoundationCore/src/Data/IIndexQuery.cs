using System.Linq;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de Consulta por Index
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IIndexQuery<T>
    {
        /// <summary>
        /// Consulta por Index
        /// </summary>
        /// <param name="query"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        IQueryable<T> WhereByIndex(IQueryable<T> query, T e);
    }
}
