/*
 * Gives data access over one Entity Framework DbContext. The context comes from a factory resolved
 * through IoC, from a given factory, or is passed in directly. Set hands out typed sets through
 * DbSetHelper, SqlQuery and SqlCommand run raw SQL, and Commit saves and then clears the context.
 * Exceptions other than DataException are wrapped in DataException with a resource message.
 * CommitSafe runs work plus Commit under a shared lock, and the version methods read and write a
 * single CurrentVersion.
 */
using Pridemex.NewFramework;
using System;
using System.Data.Entity;
using System.Linq;
using Aspects = Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Foundation.Core.Data
{
    public class EntityRepository : IEntityRepository
    {
        private readonly DbContext _dbContext;

        public EntityRepository()
            : this(IoC.Resolve<IDbContextFactory>())
        {
        }

        public EntityRepository(IDbContextFactory dbFactory)
        {
            _dbContext = dbFactory.GetContext();
        }

        public EntityRepository(DbContext dbContext)
        {
            _dbContext = dbContext;
        }

        protected DbContext DbContext
        {
            get
            {
                return _dbContext;
            }
        }

        [Aspects.GlobalPersist]
        public int? CurrentVersion { get; set; }

        public IDbSetAdapter<T> Set<T>() where T : class, IEntity
        {
            return DbSetHelper.Set<T>(DbContext);
        }

        public IQueryable<T> SqlQuery<T>(string sql, params object[] parameters)
        {
            try
            {
                return DbContext.Database.SqlQuery<T>(sql, parameters).AsQueryable();
            }
            catch (DataException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(Resource.ResourceMessages.DataError, ex);
            }
        }

        public bool SqlCommand(string sql, params object[] parameters)
        {
            try
            {
                // True only when at least one row is affected; an UPDATE that matches no rows
                // returns false rather than throwing.
                return DbContext.Database.ExecuteSqlCommand(sql, parameters) > 0;
            }
            catch (DataException)
            {
                // Rethrows a DataException unchanged, so an error that is already wrapped is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                throw new DataException(Resource.ResourceMessages.DataError, ex);
            }
        }

        public void CommitSafe(Action action)
        {
            var isLocked = false;

            // AspectSetting.Locker is reached through the type, so every CommitSafe call on any
            // repository waits on the same lock and only one runs at a time.
            lock (Aspects.AspectSetting.Locker)
            {
                try
                {
                    // The return of Block decides whether Unblock runs in finally; an exception
                    // forces isLocked to true, so Unblock also runs whenever the action or Commit
                    // fails.
                    isLocked = Aspect.AspectSetting.Block();

                    action.Invoke();

                    Commit();
                }
                catch (Exception)
                {
                    isLocked = true;

                    throw;
                }
                finally
                {
                    if (isLocked)
                    {
                        Aspect.AspectSetting.Unblock();
                    }
                }
            }
        }

        public void Commit()
        {
            try
            {
                DbContext.SaveChanges();
            }
            catch (Exception ex)
            {
                throw new DataException(Resource.ResourceMessages.DataError, ex);
            }
            finally
            {
                // Runs after both success and failure, so the context is cleared even when
                // SaveChanges throws.
                DbContext.Clear();
            }
        }

        #region IVersionSelector Members

        /// <summary>
        /// Ignores type and returns the one CurrentVersion; it is virtual so a subclass can answer
        /// per type, while SetVersion stores one value for every type.
        /// </summary>
        public virtual int? GetVersion(EnumVersionType type)
        {
            return CurrentVersion;
        }

        public void SetVersion(EnumVersionType type, int? version)
        {
            CurrentVersion = version;
        }

        #endregion IVersionSelector Members
    }
}
