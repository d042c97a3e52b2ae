using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de Método Query To List
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IQueryToList<T>
    {
        /// <summary>
        /// Query To List
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        IList<T> QueryToList(IQueryable<T> query);
    }
}
