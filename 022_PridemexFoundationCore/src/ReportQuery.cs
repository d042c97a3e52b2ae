/*
 * Repository for report queries; each constructor forwards to EntityRepository, which receives
 * nothing, a context factory or an existing DbContext.
 */
using Pridemex.Foundation.Core.Data;
using System.Data.Entity;

namespace Pridemex.Foundation.Core
{
    public class ReportQuery : EntityRepository, IReportQuery
    {
        #region Construtores

        public ReportQuery() : base() { }

        public ReportQuery(IDbContextFactory dbFactory) : base(dbFactory) { }

        public ReportQuery(DbContext dbContext) : base(dbContext) { }

        #endregion
    }
}
