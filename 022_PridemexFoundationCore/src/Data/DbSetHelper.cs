/*
 * Provides factory and extension helpers around IDbSetAdapter. Set builds an adapter from the
 * IoC-resolved context factory, from a given factory or from a context. AddOrUpdate and Save
 * choose Add, Update or Remove from an entity's Id or its EnumTipoAcao flags. Query applies the
 * IDelQuery IsExcluido filter when T is an IDelEntity, and Clear detaches tracked entries.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Entity;
    using Pridemex.NewFramework;
    using System.Linq.Expressions;

    public static class DbSetHelper
    {
        public static IDbSetAdapter<T> Set<T>()
            where T : class, IEntity
        { 
            return Set<T>(IoC.Resolve<IDbContextFactory>());
        }

        public static IDbSetAdapter<T> Set<T>(IDbContextFactory dbFactory)
            where T : class, IEntity
        { 
            return Set<T>(dbFactory.GetContext());
        }

        public static IDbSetAdapter<T> Set<T>(DbContext context)
            where T : class, IEntity
        {  
            return new DbSetAdapter<T>(context);
        }

        public static T AddOrUpdate<T>(this IDbSetAdapter<T> dbSet, T e)
            where T : IEntity
        {
            T result = e;

            // For IMultiEntity, GetAction decides, and Adicionado is checked before Alterado, so
            // an entity carrying both is added; with neither flag, e is returned and nothing is
            // tracked. Otherwise Id decides: Id 0 goes to Add and Id 42 goes to Update.
            if (e.IsAssignableTo<IMultiEntity>())
            {
                var acao = e.GetAction();

                if (acao.HasFlag(EnumTipoAcao.Adicionado))
                {
                    result = dbSet.Add(e);
                }
                else if (acao.HasFlag(EnumTipoAcao.Alterado))
                {
                    result = dbSet.Update(e);
                }
            }
            else
            {
                if (e.Id == 0)
                {
                    result = dbSet.Add(e);
                }
                else 
                {
                    result = dbSet.Update(e); 
                }
            }
             
            return result;
        }

        public static T Save<T>(this IDbSetAdapter<T> dbSet, T e)
            where T : IMultiEntity, IEntity
        {
            var actionAdd = new Func<T, T>(x => dbSet.Add(x));

            return Save(dbSet, e, actionAdd);
        }

        public static T Save<T>(this IDbSetAdapter<T> dbSet, T e, Func<T, T> actionAdd)
            where T : IMultiEntity, IEntity
        { 
            // The lambda acts on the captured e rather than on x; the final Save overload calls it
            // with that same e.
            var actionRemove = new Action<T>(x => dbSet.Remove(e));
            return Save(dbSet, e, actionAdd, actionRemove);
        }

        public static T Save<T>(this IDbSetAdapter<T> dbSet, T e, Func<T, T> actionAdd, Action<T> actionRemove)
            where T : IMultiEntity, IEntity
        { 
            var actionUpdate = new Func<T, T>(x => dbSet.Update(e));
            return Save(dbSet, e, actionAdd, actionRemove, actionUpdate);
        }

        public static T Save<T>(this IDbSetAdapter<T> dbSet, T e, Func<T, T> actionAdd, Action<T> actionRemove, Func<T, T> actionUpdate)
            where T : IMultiEntity, IEntity
        {
            var result = e;

            // Precedence is Excluido, then Adicionado, then Alterado. For example, Acao =
            // Adicionado|Excluido with Id 0 does nothing and returns e unchanged, because a row
            // that was never stored has nothing to remove.
            if (e.Acao.HasFlag(EnumTipoAcao.Excluido))
            {
                if (e.Id > 0) // foi atualizado pelo pai e filho em seguida e recebeu a acao de excluido
                {
                    actionRemove(e);
                }
            }
            else if (e.Acao.HasFlag(EnumTipoAcao.Adicionado))
            {
                result = actionAdd(e);
            }
            else if (e.Acao.HasFlag(EnumTipoAcao.Alterado))
            {
                result = actionUpdate(e);
            }

            return result;
        }

        public static IQueryable<T> Query<T>(this IDbSetAdapter<T> dbSet, bool isExcluido)
        {
            IQueryable<T> query = dbSet.Query();

            // The filter applies only when T implements IDelEntity, checked at runtime; other
            // types get the unfiltered query whatever isExcluido says. IDelQuery<T> must be
            // registered in the IoC container for such types.
            if (typeof(T).IsAssignableTo<IDelEntity>())
            {
                query = IoC.Resolve<IDelQuery<T>>().Where(query, isExcluido);
            }

            return query;
        }

        public static IQueryable<T> Query<T>(this IDbSetAdapter<T> dbSet, Expression<Func<T, bool>> predicate, bool isExcluido)
        {
            IQueryable<T> query = dbSet.Query(predicate);

            if (typeof(T).IsAssignableTo<IDelEntity>())
            {
                query = IoC.Resolve<IDelQuery<T>>().Where(query, isExcluido);
            }

            return query;
        }

        /// <summary>
        /// Detaches every entity the context tracks.
        /// </summary>
        public static void Clear(this DbContext dbContext)
        {
            // Entries are copied with ToList first because detaching each entry changes the
            // tracker's collection while it is being walked.
            foreach (var entry in dbContext.ChangeTracker.Entries().ToList())
            {
                entry.State = EntityState.Detached;
            }
        }
    }
}
