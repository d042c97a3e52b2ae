/*
 * Matches an entity by its Codigo value instead of its Id; a null sample gives an empty query
 * instead of a filter.
 */
namespace Pridemex.Foundation.Core.Data
{
    using Pridemex.NewFramework;
    using System.Linq;
    using System.Linq.Expressions;

    public class CodeQuery<T> : ICodeQuery<T>
        where T : class, IEntity, ICodeEntity
    { 
        public IQueryable<T> WhereByIndex(IQueryable<T> query, T e)
        {
            if (e.IsNull()) return Enumerable.Empty<T>().AsQueryable();

            return query.Where(x => x.Codigo == e.Codigo);
        }
    }
}
