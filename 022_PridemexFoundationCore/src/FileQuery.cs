/*
 * Exposes EntityRepository as IFileQuery, passing each of its three constructors to the matching
 * base constructor.
 */
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Data.Entity;

namespace Pridemex.Foundation.Core
{
    public class FileQuery : EntityRepository, IFileQuery
    {
        public FileQuery()
            : base()
        { }

        public FileQuery(IDbContextFactory dbFactory)
            : base(dbFactory)
        { }

        public FileQuery(DbContext dbContext)
            : base(dbContext)
        { }
    }
}
