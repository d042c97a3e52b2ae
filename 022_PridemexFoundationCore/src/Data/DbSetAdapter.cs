/*
 * Wraps a DbSet and its DbContext behind IDbSetAdapter and rethrows every failure that is not
 * already a DataException as one carrying ResourceMessages.DataError. It adds fresh copies instead
 * of the caller's objects and marks updates by hand, either as the whole entry or as chosen
 * properties. For IDelEntity types, removal becomes setting IsExcluido. No method calls
 * SaveChanges: each one only changes what the context tracks, so the caller saves through the
 * context afterwards.
 */
namespace Pridemex.Foundation.Core.Data
{
    using Pridemex.Foundation.Core.Resource;
    using Pridemex.NewFramework;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    public class DbSetAdapter<T> : IDbSetAdapter<T> 
        where T : class, IEntity
    { 
        private DbSet<T> _dbSet;
        private DbContext _dbContext;

        /// <summary>
        /// Adapters built over the same context share its change tracker, so one SaveChanges on
        /// that context persists the changes from all of them.
        /// </summary>
        public DbSetAdapter(IDbContextFactory dbFactory) : this(dbFactory.GetContext()) { }

        public DbSetAdapter(DbContext dbContext)
        {
            _dbContext = dbContext;
            _dbSet = dbContext.Set<T>();
        }

        public T Create()
        {
            try
            {
                // Builds an instance through EF without adding it to the set.
                return _dbSet.Create() as T;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }
         
        public T Add(T e)
        {
            try
            {
                // The caller's object is never attached: its values are copied into a new instance
                // and that instance is added. The returned object, not e, is the one tracked and
                // saved.
                T add = _dbSet.Create() as T;
                add.MapEntityFrom(e);
                add = _dbSet.Add(add);
                return add;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }
         
        public T Update(T e)
        {
            try
            {
                var itemModified = Modified(e);
                return itemModified;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        /// <summary>
        /// If e is detached, the instance with e.Id is obtained through Find, from the tracker or
        /// the database, and e's values are copied onto it; otherwise e itself is used. In both
        /// cases the whole entry is marked Modified, so every column is written on save.
        /// </summary>
        private T Modified(T e)
        {
            try
            {
                T update = e as T;

                if (_dbContext.Entry(e).State == EntityState.Detached)
                {
                    update = _dbSet.Find(e.Id);
                    update.MapEntityFrom(e);
                }
                else 
                {
                    update = e;
                }

                _dbContext.Entry(update).State = EntityState.Modified;

                return update;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        public T Update<U>(T e, Func<T, U> updateColumns) where U : class
        {
            try
            {
                var itemModified = Modified(e, updateColumns);
                return itemModified;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            { 
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        /// <summary>
        /// Partial update: a detached e is attached as Unchanged, so nothing is written yet. Then
        /// only the properties named by the updateColumns projection are flagged modified. For
        /// example, x =&gt; new { x.IsExcluido } yields one property, IsExcluido, and only that
        /// column is saved.
        /// </summary>
        private T Modified<U>(T e, Func<T, U> updateColumns) where U : class
        {
            try
            {
                T update = e as T;

                if (_dbContext.Entry(e).State == EntityState.Detached)
                {
                    _dbContext.Entry(e).State = EntityState.Unchanged;
                }

                var update2 = updateColumns(update);
                // The anonymous type's member names are looked up on the entry, so each must match
                // a property of T; new { A = x.B } would flag A, not B.
                var properties2 = update2.GetProperties();

                foreach (PropertyInfo item in properties2)
                {
                    _dbContext.Entry(update).Property(item.Name).IsModified = true;
                }

                return update;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        /// <summary>
        /// Delegates to Remove(T); an id that Find cannot locate gives null, which Remove(T) skips.
        /// </summary>
        public void Remove(int id)
        {
            try
            {
                var e = _dbSet.Find(id);
                this.Remove(e);
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        public void Remove(T e)
        {
            try
            {
                if (e.IsNotNull())
                {
                    // IDelEntity types are soft-deleted by setting IsExcluido to true and flagging
                    // only that column. Other types are loaded by Id and removed from the set, so
                    // the row is deleted on save.
                    var delEntity = e.CastAs<IDelEntity>();
                                  
                    if (delEntity.IsNotNull())
                    {
                        delEntity.IsExcluido = true;

                        Modified(e, x => new { delEntity.IsExcluido });
                    }
                    else
                    {
                        // Find returns the tracked instance for that key, or loads it, so Remove
                        // works even when e itself is detached.
                        var item = _dbSet.Find(e.Id);
                        _dbSet.Remove(item);
                    }
                }
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        public T Find(int id)
        {
            try
            {
                return _dbSet.Find(id);
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        /// <summary>
        /// Returns the set itself, so filtering and execution are deferred. Errors raised later
        /// during enumeration are not caught or wrapped here.
        /// </summary>
        public IQueryable<T> Query()
        {
            try
            {
                return _dbSet;
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        public IQueryable<T> Query(Expression<Func<T, bool>> predicate)
        {
            try
            {
                return _dbSet.Where(predicate);
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }
         
        public void Restore(int id)
        {
            try
            {
                var e = _dbSet.Find(id);
                this.Restore(e);
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }

        /// <summary>
        /// Reverses a soft delete by setting IsExcluido back to false and flagging only that
        /// column; for types without IDelEntity nothing changes.
        /// </summary>
        public void Restore(T e)
        { 
            try
            {
                var delEntity = e.CastAs<IDelEntity>();

                if (delEntity.IsNotNull())
                {
                    delEntity.IsExcluido = false;

                    Modified(e, x => new { delEntity.IsExcluido });
                }
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(ResourceMessages.DataError, ex);
            }
        }
    }
}
