using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface Repository de Carregamento Postergado para Entidades
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ILazyLoad<T>
    {
        /// <summary>
        /// Localiza uma entidade por id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T Find(int id);

        /// <summary>
        /// Localiza todas entidades através do Predicate
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        IList<T> FindAll(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Localiza todas entidades através do Predicate e Versão
        /// </summary>
        /// <param name="predicate"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        IList<T> FindAll(Expression<Func<T, bool>> predicate, int? version);
    }
}
