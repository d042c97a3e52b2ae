using System;
using System.Linq;
using System.Linq.Expressions;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// No access modifier, so this interface is internal to its assembly.
    /// </summary>
    interface IEntityRepository
    {
        void Commit();
    }

    /// <summary>
    /// Internal like the one above; adds queries by deletion flag, version and filter. When
    /// omitted, isExcluido defaults to false, returning records not deleted.
    /// </summary>
    interface IEntityRepository<T> : IRepository<T>
    {
        /// <summary>
        /// Retorna a query com todas as entidades.
        /// </summary>
        /// <returns></returns>
        IQueryable<T> Query();

        /// <summary>
        /// Retorna a query com as entidades de acordo com a deletar isExcluido.
        /// </summary>
        /// <returns></returns>
        IQueryable<T> Query(bool isExcluido);

        /// <summary>
        /// Retorna a query com as entidades de acordo com a versao.
        /// </summary>
        /// <returns></returns>
        IQueryable<T> Query(int? versao);

        /// <summary>
        /// Retorna a query com as entidades de acordo com a filtro e deletar isExcluido.
        /// </summary>
        /// <returns></returns>
        IQueryable<T> Query(Expression<Func<T, bool>> filtro, bool isExcluido = false);

        /// <summary>
        /// Retorna a query com as entidades de acordo com a filtro e versao e deletar isExcluido.
        /// </summary>
        /// <returns></returns>
        IQueryable<T> Query(Expression<Func<T, bool>> filtro, int? versao, bool isExcluido = false);
    }
}
