/*
 * Restricts a query to rows whose IsExcluido equals the flag: the default false keeps rows not
 * soft-deleted, and true keeps only soft-deleted ones.
 */
namespace Pridemex.Foundation.Core.Data
{
    using Pridemex.NewFramework;
    using System.Linq;
    using System.Linq.Expressions;

    public class DelQuery<T> : IDelQuery<T>
        where T : class, IEntity, IDelEntity
    {
        public IQueryable<T> Where(IQueryable<T> query, bool isExcluido = false)
        {
            return query.Where(o => o.IsExcluido == isExcluido);
        }
    }
}
