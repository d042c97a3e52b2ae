/*
 * Flattens and rebuilds trees of IHierarchical nodes linked through Pai, IdPai and Filhos. The
 * Split methods recurse and gather nodes into a list through AddUnique. SplitParentNodes climbs
 * toward the root. SplitChildNodes follows a single path down. SplitNodes visits every descendant
 * depth-first, writing the depth into Index when T is an IIndexEntity. JoinNodes does the reverse,
 * rebuilding Filhos from a flat list by matching each IdPai to a parent Id.
 */
namespace Pridemex.Foundation.Core {
    using System.Collections.Generic;
    using System.Linq;
    using NewFramework;
    using ObjectHelper = NewFramework.ObjectExtensions;

    public static class HierarchicalHelper {
        public static IEnumerable<T> SplitParentNodes<T>(this T @value)
            where T : IHierarchical<T> {
            IList<T> source = new List<T>();
            if (@value.IsNotNull()) {
                // A set IdPai alone is enough to recurse; if Pai is then null, the recursive call
                // relies on the IsNotNull guard and adds nothing. The node comes first, then its
                // ancestors nearest first.
                var existParent = @value.IdPai.IsNotNull() || @value.Pai.IsNotNull();
                source.AddUnique(@value);
                if (existParent) {
                    var parent = value.Pai.SplitParentNodes();
                    source.AddUnique(parent);
                }
            }
            return source;
        }

        public static IEnumerable<T> SplitChildNodes<T>(this T @value)
            where T : IHierarchical<T> {
            IList<T> source = new List<T>();
            if (@value.IsNotNull()) {
                source.AddUnique(value);
                var existsChild = value.Filhos.HasItems();
                if (existsChild) {
                    // Only the first child is followed at each level, so the result is one chain
                    // down the tree, not all descendants.
                    var child = value.Filhos.FirstOrDefault();
                    var result = child.SplitChildNodes();
                    source.AddUnique(result);
                }
            }
            return source;
        }

        public static IEnumerable<T> SplitNodes<T>(this T @value, int index = 0)
            where T : IHierarchical<T> {
            IList<T> source = new List<T>();
            if (@value.IsNotNull()) {
                // Depth goes into Index: a root gets 0, its children 1, grandchildren 2. This
                // mutates the nodes themselves.
                if (typeof(T).IsAssignableTo<IIndexEntity>()) {
                    var indexValue = @value.CastAs<IIndexEntity>();
                    indexValue.Index = index;
                }
                // Pre-order: each node precedes its children, and siblings keep their Filhos
                // order.
                source.AddUnique(value);
                var existsChild = value.Filhos.HasItems();
                if (existsChild) {
                    foreach (var child in value.Filhos) {
                        var result = child.SplitNodes(index + 1);
                        source.AddUnique(result);
                    }
                }
            }
            return source;
        }

        public static IEnumerable<T> SplitNodes<T>(this IEnumerable<T> list)
            where T : IHierarchical<T>, IEntity, IIndexEntity {
            IList<T> source = new List<T>();
            foreach (var item in list) {
                // Every item in list restarts at depth 0, so each is treated as a root.
                var result = item.SplitNodes(0);
                source.AddUnique(result);
            }
            return source;
        }

        public static IEnumerable<T> JoinNodes<T>(this IEnumerable<T> list, int? idPai = null)
            where T : IHierarchical<T>, IEntity {
            // The default idPai of null selects roots. For A(Id 1, IdPai null), B(Id 2, IdPai 1)
            // and C(Id 3, IdPai 2), the result is [A], with A.Filhos = [B] and B.Filhos = [C].
            // Each level rescans the whole list, and nodes not reachable from idPai are left out.
            var nodes = list.Where(x => x.IdPai == idPai);
            foreach (var node in nodes) {
                node.Filhos = list.JoinNodes(node.Id).ToList();
            }
            var nodesJoined = nodes;
            return nodesJoined;
        }
    }
}
