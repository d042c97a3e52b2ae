/*
 * BuildTreeList keeps the items whose Pai is null as roots and calls the three-argument
 * BuildTreeList for each root, passing the full list. SalvarHierarchical builds those roots,
 * orders them by Acao descending and passes them with a null parent id.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Core
{
    public static partial class HierarchicalHelper
    {
        public static IEnumerable<T> BuildTreeList<T>(this IEnumerable<T> list) where T : IHierarchicalCode<T>, IMultiEntity, IEntity
        {
            var set = list.Where(x => x.Pai.IsNull());
            set.ForEach(x => BuildTreeList(x, list, default(T)));
            return set.ToList();
        }
        public static void SalvarHierarchical<T>(this IRepository<T> rep, IEnumerable<T> list) where T : IHierarchicalCode<T>, IMultiEntity, IEntity
        {
            var set = BuildTreeList(list).OrderByDescending(x => x.Acao);
            SalvarHierarchical(rep, set, default(int?));
        }
    }
}
