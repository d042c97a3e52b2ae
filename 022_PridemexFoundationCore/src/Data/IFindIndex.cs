using System.Linq;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de Index
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IFindIndex<T>
    {
        /// <summary>
        /// Localiza pelo Index
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        T FindByIndex(T e);

        /// <summary>
        /// Consulta pelo Index
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        IQueryable<T> WhereByIndex(T e);
    }
}
