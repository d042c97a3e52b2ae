/*
 * Base audit logger holding two Entity Framework contexts, the main one and a separate log
 * context, taken from IoC factories unless passed in. AddLog saves audit rows only through the log
 * context, and AddLog and Serialize both run under AspectSetting.Locker with the aspect block
 * raised around their work. GetAuditor resolves the auditor type declared by TEntity.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class EntityAuditLogger<TEntity> : IAuditLogger<TEntity> 
        where TEntity : class, IAudit
    {
        private readonly DbContext _dbContext;
        private readonly DbContext _logDbContext;

        public EntityAuditLogger()
            : this(
                IoC.Resolve<IDbContextFactory>(),
                IoC.Resolve<ILogDbContextFactory>())
        {
        }

        public EntityAuditLogger(
            IDbContextFactory dbFactory,
            ILogDbContextFactory dbLogFactory)
        {
            _dbContext = dbFactory.GetContext();
            _logDbContext = dbLogFactory.GetContext();
        }

        public EntityAuditLogger(
            DbContext dbContext,
            DbContext dbLogFactory)
        {
            _dbContext = dbContext;
            _logDbContext = dbLogFactory;
        }

        protected DbContext DbContext
        {
            get { return _dbContext; }
        }

        protected DbContext LogDbContext
        {
            get { return _logDbContext; }
        }


        protected void AddLog(object e)
        {
            bool blockReset = false;

            // Holding the lock makes these sections exclusive across threads that share
            // AspectSetting.Locker.
            lock (AspectSetting.Locker)
            {
                try
                {
                    blockReset = AspectSetting.Block();
                    var ts = e.GetType();
                    // The set is chosen by the row's runtime type, so any audit row type mapped in
                    // the log context can be written.
                    LogDbContext.Set(ts).Add(e);
                    LogDbContext.SaveChanges();
                }
                catch (Exception)
                {
                    // On failure Unblock is forced and the exception rethrown; otherwise Unblock
                    // runs only when Block returned true.
                    blockReset = true;
                    throw;
                }
                finally
                {
                    if (blockReset)
                    {
                        AspectSetting.Unblock();
                    }
                }
            }
        }

        protected T GetAuditor<T>() where T : IAuditEntity
        {
            // Passes the TEntity type, not an instance, so the auditor comes from TEntity's
            // IAuditor<> declaration.
            return AuditHelper.GetAuditor<T>(typeof (TEntity));
        }

        protected T GetAuditor<T>(string operation) where T : IAuditEntity
        {
            return AuditHelper.GetAuditor<T>(typeof (TEntity), operation);
        }

        protected string Serialize(TEntity e)
        {
            bool blockReset = false;
            lock (AspectSetting.Locker)
            {
                try
                {
                    blockReset = AspectSetting.Block();

                    // A null entity returns an empty string; the finally block still runs.
                    if (e.IsNull()) return string.Empty;

                    // The JSON is written from the MapTo<TEntity> result of e.
                    var o = e.MapTo<TEntity>();

                    return JsonHelper.JsonSerialize(o);
                }
                catch (Exception)
                {
                    blockReset = true;
                    throw;
                }
                finally
                {
                    if (blockReset)
                    {
                        AspectSetting.Unblock();
                    }
                }
            }
        }
    }
}
