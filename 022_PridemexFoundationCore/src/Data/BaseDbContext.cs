/*
 * Serves as an Entity Framework 6 base context that opens its connection through
 * DbConnectionHelper, turns off lazy loading, proxies and automatic change detection, and applies
 * shared model conventions. When AuditSetting.Enabled is set, SaveChanges collects added, deleted
 * and modified entries and stamps each auditable entity through AuditHelper.FillAudit. It sends
 * them to AuditHelper.Log only after base.SaveChanges returns, so a save that throws logs nothing.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Runtime.InteropServices;
    using System;
    using System.Data.Common;
    using System.Linq;
    using System.Collections.Generic;
    using Pridemex.NewFramework;

    public class BaseDbContext : DbContext
    {
        public BaseDbContext([Optional]string name) : this(DbConnectionHelper.GetConnection(name)) { }

        /// <summary>
        /// Passing true hands ownership of the connection to the context, so disposing the context
        /// also disposes the connection.
        /// </summary>
        public BaseDbContext(DbConnection connection) : base(connection, true)
        {
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
            // With change detection off, edits to tracked objects count only once their entry
            // state is set explicitly, which is why DbSetAdapter marks states and modified
            // properties by hand.
            this.Configuration.AutoDetectChangesEnabled = false;
            // The timeout is in seconds, so 300 allows each command five minutes.
            this.Database.CommandTimeout = 300;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names follow the entity class names as written, with no pluralizing.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Conventions.Add(new DecimalPrecisionConvention());
            modelBuilder.Conventions.Add(new UnicodeConvetion());
            base.OnModelCreating(modelBuilder);
        }

        public override int SaveChanges()
        {
            if (AuditSetting.Enabled)
            {
                // The filter is lazy and is evaluated while the foreach below runs, before any
                // save.
                var entities = this.ChangeTracker.Entries().Where(p => p.State == EntityState.Added ||
                                                   p.State == EntityState.Deleted || p.State == EntityState.Modified);
                var listaAuditoriaEnviar = new List<Tuple<EnumAuditOperationType, object, object>>();

                foreach (var item in entities)
                {
                    var typeDomain = item.Entity.GetType();

                    if (typeDomain.IsAssignableTo<IAudit>() && !typeDomain.IsAssignableTo<IAuditEntity>())
                    {
                        var operation = AuditHelper.GetOperationType(item);

                        AuditHelper.FillAudit(item.Entity, operation.GetDescription());

                        // Inserts have no original values, so Item3 is null; for updates and
                        // deletes OriginalValues.ToObject() captures the values as they stood
                        // before this save.
                        listaAuditoriaEnviar.Add(Tuple.Create(operation, item.Entity, operation == EnumAuditOperationType.Insert ? null : item.OriginalValues.ToObject()));
                    }
                }
                var result = base.SaveChanges();
                foreach (var item in listaAuditoriaEnviar)
                {
                    AuditHelper.Log(item.Item1, item.Item2, item.Item3);
                }
                return result;
            }
            else
            {
                return base.SaveChanges();
            }
        }
    }
}
