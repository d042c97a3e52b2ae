/*
 * Defines the context for the "Log" connection, whose keys follow IdLog naming instead of Id
 * naming. It otherwise shares BaseDbContext's table naming and decimal and Unicode conventions,
 * but leaves lazy loading, proxies and change detection at EF defaults and does no auditing.
 */
namespace Pridemex.Foundation.Core.Data
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.Common;

    public class LogDbContext : DbContext
    {
        public LogDbContext() : this(DbConnectionHelper.GetConnection("Log")) { }

        public LogDbContext(DbConnection connection) : base(connection, true)
        {
            this.Database.CommandTimeout = 300;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // AddBefore needs IdKeyDiscoveryConvention still registered, so it must run before the
            // Remove on the next line; after both, a plain Id property no longer becomes a key.
            modelBuilder.Conventions.AddBefore<IdKeyDiscoveryConvention>(new IdLogKeyDiscoveryConvention());
            modelBuilder.Conventions.Remove<IdKeyDiscoveryConvention>();
            modelBuilder.Conventions.Add(new DecimalPrecisionConvention());
            modelBuilder.Conventions.Add(new UnicodeConvetion());
            base.OnModelCreating(modelBuilder);
        }
    }
}
