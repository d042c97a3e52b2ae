using System;
using System.Linq;
using System.Linq.Expressions;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de método adaptador para contexto do Entity Framework.
    /// O método adaptador serve como comportamento CRUD básico para tabelas onde não necessitam de regras de negócio.
    /// O método adaptador por padrão também realiza filtro para entidades excluídas caso seja utilizada uma entidade do tipo IDelEntity.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDbSetAdapter<T>
    {
        /// <summary>
        /// Creates a new instance of T without adding it to the set.
        /// </summary>
        T Create();

        T Add(T e);

        T Update(T e);

        /// <summary>
        /// Updates only the columns selected by updateColumns.
        /// </summary>
        T Update<U>(T e, Func<T, U> updateColumns)
            where U : class;

        /// <summary>
        /// Removes by identifier; for IDelEntity types, removal may be logical.
        /// </summary>
        void Remove(int id);

        void Remove(T e);

        T Find(int id);

        /// <summary>
        /// Queries exclude entities marked deleted when T is IDelEntity.
        /// </summary>
        IQueryable<T> Query();

        IQueryable<T> Query(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Restores an entity, undoing a logical deletion.
        /// </summary>
        void Restore(T e);
    }
}
