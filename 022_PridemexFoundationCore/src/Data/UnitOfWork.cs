/*
 * Holds a DbContext obtained once from the factory and saves its pending changes on Commit.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System;
    using System.Data.Entity;
    using NewFramework;

    [Serializable]
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized instance has no context.
        /// </summary>
        [NonSerialized]
        private readonly DbContext _dbContext;
        private DbContext DbContext => _dbContext;

        public UnitOfWork(IDbContextFactory dbContextFactory)
        {
            _dbContext = dbContextFactory.GetContext();
        }

        /// <summary>
        /// Returns true only when SaveChanges reports at least one written entry; zero means
        /// nothing was pending.
        /// </summary>
        public bool Commit()
        {
          return DbContext.SaveChanges() > 0;
        }
    }
}
