using System.Linq;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de Query Delet
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDelQuery<T>
    {
        /// <summary>
        /// Where para Entidade Delet
        /// </summary>
        /// <param name="query"></param>
        /// <param name="isExcluido"></param>
        /// <returns></returns>
        IQueryable<T> Where(IQueryable<T> query, bool isExcluido = false);
    }
}
