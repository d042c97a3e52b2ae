/*
 * Supplies the Chave/Versao query rules for versioned entities: latest-version filtering, the
 * highest stored version for a key, and lookup of one exact key and version.
 */
namespace Pridemex.Foundation.Core.Data
{
    #region Using

    using System.Linq;
    using NewFramework;

    #endregion

    public class VersionQuery<T> : IVersionQuery<T>, IIndexQuery<T>
        where T : class, IEntity, IVersionEntity
    {
        #region IVersionQuery<T> Members

        public IQueryable<T> WhereByVersion(IQueryable<T> query, IQueryable<T> selectVersion, int? version = null)
        {

            if (version.IsEmpty())
            {
                version = VersionHelper.GetVersion(EnumVersionType.Read);
            }

            // Takes the highest Versao per Chave from selectVersion and joins it back on both
            // fields, so only rows at that version remain. For rows (A,1), (A,2) and (B,1), the
            // result keeps (A,2) and (B,1).
            var queryGroup = from x in selectVersion
                             group x by new { x.Chave } into g
                             select new
                             {
                                 g.Key.Chave,
                                 Versao = g.Max(z => z.Versao)
                             };

            var queryJoin = query.Join(queryGroup,
                                  x => new { x.Chave, x.Versao },
                                  x => new { x.Chave, x.Versao },
                                  (x, y) => x);

            return queryJoin;
        }

        /// <summary>
        /// Returns the highest Versao among rows with the given Chave, converted to int.
        /// </summary>
        public int MaxVersion(IQueryable<T> query, string key)
        {
            return query
                .Where(x => x.Chave == key)
                .Max(x => x.Versao)
                .ConvertTo<int>();
        }

        public IQueryable<T> WhereByIndex(IQueryable<T> query, T e)
        {
            // A null entity yields an empty query rather than an exception.
            return e.IsNull()
                     ? Enumerable.Empty<T>().AsQueryable()
                     : query.Where(x => x.Chave == e.Chave && x.Versao == e.Versao);
        }

        public IQueryable<T> QueryVersionSelector(IQueryable<T> query, int? version)
        {
            return query.SelectVersion(version);
        }

        #endregion
    }
}
