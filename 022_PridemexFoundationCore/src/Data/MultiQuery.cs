/*
 * Looks up the stored row for an entity by Id. A null entity, or one flagged Adicionado that has
 * no stored row yet, gives an empty query.
 */
namespace Pridemex.Foundation.Core.Data
{
    using Pridemex.NewFramework;
    using System.Linq;
    using System.Linq.Expressions;

    public class MultiQuery<T> : IMultiQuery<T> 
       where T : class, IEntity, IMultiEntity
    {
        public IQueryable<T> WhereByIndex(IQueryable<T> query, T e)
        {
            if (e.IsNull() || e.Acao.HasFlag(EnumTipoAcao.Adicionado)) return Enumerable.Empty<T>().AsQueryable();

            return query.Where(x => x.Id == e.Id);
        }
    }
}
