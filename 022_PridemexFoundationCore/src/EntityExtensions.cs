/*
 * Extension methods manage collections of entities that may be soft-deleted, and also handle
 * mapping, versioning, indexing and parent/child trees. For entities that implement IMultiEntity,
 * removal sets an Excluido action flag and leaves the item in the collection. GetItems hides those
 * flagged items, and almost every lookup, index and count here goes through it, so they all see
 * only the visible items. Adding an item assigns the next free Id when its Id is 0 and marks
 * multi-entities as Adicionado. The tree helpers build a tree from flat lists by IdPai and flatten
 * it back, keeping each node's action flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.Foundation.Core.Map;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core {
    public static class EntityExtensions {

        #region IEntity

        /// <summary>
        /// Returns 0 for values that do not implement IEntity.
        /// </summary>
        internal static int GetId<T>(this T value) {
            int id = 0;
            if (value.IsAssignableTo<IEntity>())
                id = value.CastAs<IEntity>().Id;
            return id;
        }

        /// <summary>
        /// A null sequence yields an empty result. Elements that are not IEntity are skipped, and
        /// repeated Ids appear once.
        /// </summary>
        public static IEnumerable<int> GetIds<T>(this IEnumerable<T> value) {
            return value.IsNotNull() ? value.OfType<IEntity>().Select(x => x.Id).Distinct() : Enumerable.Empty<int>();
        }

        #endregion

        #region ICollection

        public static void AddItem<T>(this ICollection<T> value, IEnumerable<T> other) where T : IEntity {
            foreach (var item in other) {
                value.AddItem(item);
            }
        }

        public static void AddNewItem<T>(this ICollection<T> value) where T : IEntity {
            var item = Reflector.CreateInstance<T>();
            value.AddItem(item);
        }

        /// <summary>
        /// Re-adding a multi-entity first clears its Excluido flag and then adds Adicionado, so an
        /// item that was soft-deleted comes back as added.
        /// </summary>
        public static void AddItem<T>(this ICollection<T> value, T item) where T : IEntity {
            if (item.IsAssignableTo<IMultiEntity>()) {
                item.RemoveAction(EnumTipoAcao.Excluido);
                item.SetAction(EnumTipoAcao.Adicionado);
            }

            // Max runs over the raw collection, not GetItems, so Ids held by soft-deleted items
            // are not reused. Example: Ids 3 and 7, with 7 flagged Excluido, give the new item Id
            // 8. An empty collection gives 1.
            if (item.Id == 0) {
                var id = value.HasItems() ? value.Max(x => x.Id) + 1 : 1;
                item.Id = id;
            }

            value.AddUnique(item);
        }

        public static void AddOrUpdateItem<T>(this ICollection<T> value, IEnumerable<T> other) where T : IEntity {
            foreach (var item in other) {
                value.AddOrUpdateItem(item);
            }
        }

        /// <summary>
        /// An existing item with the same Id is swapped for the incoming instance, which is flagged
        /// Alterado. If no match is found, the call falls back to AddItem, which may assign a new
        /// Id.
        /// </summary>
        public static void AddOrUpdateItem<T>(this ICollection<T> value, T item) where T : IEntity {
            var valueItem = value.GetItemById(item.Id);
            if (valueItem.IsNotNull()) {
                value.Remove(valueItem);
                item.SetAction(EnumTipoAcao.Alterado);
                value.AddUnique(item);
            } else {
                value.AddItem(item);
            }
        }

        /// <summary>
        /// Counts the items that AddUniqueItem reports as already present. New items are added but
        /// not counted.
        /// </summary>
        public static int AddUniqueItem<T>(this ICollection<T> value, IEnumerable<T> other) where T : IEntity {
            int affecteds = 0;
            foreach (var item in other) {
                var affected = value.AddUniqueItem(item);
                if (affected) affecteds++;
            }
            return affecteds;
        }

        /// <summary>
        /// Returns true when an equal visible item already exists, in which case nothing is added.
        /// Returns false after adding the item.
        /// </summary>
        public static bool AddUniqueItem<T>(this ICollection<T> value, T item) where T : IEntity {
            var exists = value.ConstainsItem(item);
            if(!exists)
                value.AddItem(item);
            return exists;
        }

        /// <summary>
        /// The local hasItem is true when there are no visible items. A collection whose items are
        /// all soft-deleted therefore also gets a fresh item. A null input is replaced by a new
        /// list, so callers must use the return value.
        /// </summary>
        public static ICollection<T> EnsureAny<T>(this ICollection<T> value) where T : IEntity {
            if (value.IsNull())
                value = Enumerable.Empty<T>().ToList();

            var hasItem = value.GetItems().HasNotItems();
            if (hasItem)
                value.AddNewItem();

            return value;
        }

        /// <summary>
        /// Unlike AddOrUpdateItem, an item with no matching Id is ignored.
        /// </summary>
        public static void UpdateItem<T>(this ICollection<T> value, T item) where T : IEntity {
            var valueItem = value.GetItemById(item.Id);
            if (valueItem.IsNotNull()) {
                value.Remove(valueItem);
                item.SetAction(EnumTipoAcao.Alterado);
                value.AddUnique(item);
            }
        }

        public static void RemoveItemById<T>(this ICollection<T> value, int id) where T : IEntity {
            var item = value.GetItemById(id);
            value.Delete(item);
        }

        /// <summary>
        /// The index counts visible items only, so soft-deleted entries are skipped when positions
        /// are counted.
        /// </summary>
        public static void RemoveItemAt<T>(this ICollection<T> value, int index) where T : IEntity {
            if (value.HasItems()) {
                var item = value.GetItemAt(index);
                value.Delete(item);
            }
        }

        /// <summary>
        /// The matches are taken into a separate list before deleting, so removing non-multi items
        /// does not change the sequence being looped over.
        /// </summary>
        public static void RemoveItemWhere<T>(this ICollection<T> value, Func<T, bool> predicate) where T : IEntity {
            if (value.HasItems()) {
                var items = value.GetItemsWhere(predicate);
                foreach (var item in items) {
                    value.Delete(item);
                }
            }
        }

        /// <summary>
        /// The target is found by Id among the visible items, and the collection's own instance is
        /// deleted rather than the argument. When the Id is absent, the index is -1,
        /// ElementAtOrDefault gives the default value, and Delete does nothing.
        /// </summary>
        public static void RemoveItem<T>(this ICollection<T> value, T item) where T : IEntity {
            if (value.HasItems()) {
                var index = value.ItemIndexOf(item);
                item = value.GetItemAt(index);
                value.Delete(item);
            }
        }

        /// <summary>
        /// Multi-entities are only flagged Excluido and stay in the collection. Other entities are
        /// physically removed.
        /// </summary>
        private static void Delete<T>(this ICollection<T> value, T item) where T : IEntity {
            if (value.HasItems() && item.IsNotNull()) {
                if (item.IsAssignableTo<IMultiEntity>()) {
                    item.SetAction(EnumTipoAcao.Excluido);
                } else {
                    value.Remove(item);
                }
            }
        }

        #endregion

        #region IEnumerable

        /// <summary>
        /// Matches by EqualsTo, not by Id.
        /// </summary>
        public static T GetItem<T>(this IEnumerable<T> value, T item) where T : IEntity {
            return value.GetFirstItem(x => x.EqualsTo(item));
        }

        public static T GetItemById<T>(this IEnumerable<T> value, int id) where T : IEntity {
            return value.GetFirstItem(x => x.Id == id);
        }

        /// <summary>
        /// Out-of-range indexes give the default value instead of throwing.
        /// </summary>
        public static T GetItemAt<T>(this IEnumerable<T> value, int index) where T : IEntity {
            return value.GetItems().ElementAtOrDefault(index);
        }

        public static T GetItemAt<T>(this IEnumerable<T> value, int index, T defaultValue) where T : IEntity {
            return value.GetItems().ElementAtOrDefault(index, defaultValue);
        }

        public static T GetFirstItem<T>(this IEnumerable<T> value) where T : IEntity {
            return value.GetItems().FirstOrDefault();
        }

        public static T GetFirstItem<T>(this IEnumerable<T> value, T defaultValue) where T : IEntity {
            return value.GetItems().FirstOrDefault(defaultValue);
        }

        public static T GetFirstItem<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : IEntity {
            return value.GetItems().FirstOrDefault(predicate);
        }

        public static T GetFirstItem<T>(this IEnumerable<T> value, Func<T, bool> predicate, T defaultValue) where T : IEntity {
            return value.GetItems().FirstOrDefault(predicate, defaultValue);
        }

        public static T GetLastItem<T>(this IEnumerable<T> value) where T : IEntity {
            return value.GetItems().LastOrDefault();
        }

        public static T GetLastItem<T>(this IEnumerable<T> value, T defaultValue) where T : IEntity {
            return value.GetItems().LastOrDefault(defaultValue);
        }

        public static T GetLastItem<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : IEntity {
            return value.GetItems().LastOrDefault(predicate);
        }

        public static T GetLastItem<T>(this IEnumerable<T> value, Func<T, bool> predicate, T defaultValue) where T : IEntity {
            return value.GetItems().LastOrDefault(predicate, defaultValue);
        }

        /// <summary>
        /// Always returns a new list, even for empty input, so changing the result never changes
        /// the source. Whether to filter is decided once from the element type found at position 0,
        /// not from each item's own type.
        /// </summary>
        public static ICollection<T> GetItems<T>(this IEnumerable<T> value) where T : IEntity {
            var items = Enumerable.Empty<T>().ToList();
            if (value.HasItems()) {
                var elementType = value.TryGetElementType(0);
                if (elementType.IsAssignableTo<IMultiEntity>()) {
                    // Hides soft-deleted multi-entities from every lookup built on GetItems.
                    value = value.Where(x => !x.GetAction().HasFlag(EnumTipoAcao.Excluido));
                }
                items = value.ToList();
            }
            return items;
        }

        public static ICollection<T> GetItemsWhere<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : IEntity {
            return value.GetItems().Where(predicate).ToList();
        }

        public static bool ConstainsItem<T>(this IEnumerable<T> value, T item) where T : IEntity {
            return value.GetItems().AnyItem(x => x.EqualsTo(item));
        }

        public static bool AnyItem<T>(this IEnumerable<T> value) where T : IEntity {
            return value.GetItems().Any();
        }

        public static bool AnyItem<T>(this IEnumerable<T> value, Func<T, bool> predicate) where T : IEntity {
            return value.GetItems().Any(predicate);
        }

        /// <summary>
        /// The returned position is relative to the visible items, not the underlying collection.
        /// -1 means not found.
        /// </summary>
        public static int ItemIndexOf<T>(this ICollection<T> value, T item) where T : IEntity {
            return value.ItemIndexOf(item.Id);
        }

        public static int ItemIndexOf<T>(this ICollection<T> value, int id) where T : IEntity {
            var collection = value.GetItems();
            // The loop runs over the visible-items list built on the line above.
            for (int i = 0; i < collection.Count(); i++) {
                var item = collection.ElementAtOrDefault(i);
                if (item.IsNotNull() && item.Id == id)
                    return i;
            }
            return -1;
        }

        #endregion

        #region Map

        /// <summary>
        /// Copies from source onto the existing value. A null source returns null and discards
        /// value.
        /// </summary>
        public static T MapFrom<T>(this T value, object source) where T : class {
            if (source.IsNull())
                return default(T);
            return (T)MapHelper.Map(source, value, source.GetType(), typeof(T));
        }

        /// <summary>
        /// Passes null as the target, so a new instance of T is mapped from value.
        /// </summary>
        public static T MapTo<T>(this object value) where T : class {
            if (value.IsNull())
                return default(T);
            return (T)MapHelper.Map(value, null, value.GetType(), typeof(T));
        }

        internal static T MapEntityFrom<T>(this T value, object source) where T : class {
            if (source.IsNull())
                return default(T);
            return (T)MapHelper.MapEntity(source, value, source.GetType(), typeof(T));
        }

        internal static T MapEntityTo<T>(this object value) where T : class {
            if (value.IsNull())
                return default(T);
            return (T)MapHelper.MapEntity(value, null, value.GetType(), typeof(T));
        }

        /// <summary>
        /// Creates a blank model with Reflector and lets the mapper fill it.
        /// </summary>
        public static TModel MapToModel<TModel, TEntity>(this IMapper<TEntity, TModel> mapper, TEntity entity) {
            var model = Reflector.CreateInstance<TModel>();
            return mapper.MapToModel(entity, model);
        }

        public static TEntity MapToEntity<TModel, TEntity>(this IMapper<TEntity, TModel> mapper, TModel model) {
            var entity = Reflector.CreateInstance<TEntity>();
            return mapper.MapToEntity(model, entity);
        }

        #endregion

        #region IMultiEntity

        /// <summary>
        /// Does nothing for types that are not multi-entities. The new action is combined with any
        /// action flags already set.
        /// </summary>
        internal static void SetAction<T>(this T value, EnumTipoAcao action) {
            if (value.IsAssignableTo<IMultiEntity>()) {
                var entity = value.CastAs<IMultiEntity>();
                entity.Acao = entity.Acao.AddFlag<EnumTipoAcao>(action);
            }
        }

        /// <summary>
        /// Non-multi-entities report Nenhuma, which means GetItems never filters them.
        /// </summary>
        internal static EnumTipoAcao GetAction<T>(this T value) {
            var action = EnumTipoAcao.Nenhuma;
            if (value.IsAssignableTo<IMultiEntity>())
                action = value.CastAs<IMultiEntity>().Acao;
            return action;
        }

        internal static void RemoveAction<T>(this T value, EnumTipoAcao action) {
            if (value.IsAssignableTo<IMultiEntity>()) {
                var entity = value.CastAs<IMultiEntity>();
                entity.Acao = entity.Acao.RemoveFlag<EnumTipoAcao>(action);
            }
        }

        #endregion

        #region IValidateEntity / IVersion

        /// <summary>
        /// Ignored for types that are not validatable.
        /// </summary>
        internal static void SetValid<T>(this T value, bool isValid) {
            if (value.IsAssignableTo<IValidateEntity>())
                value.CastAs<IValidateEntity>().IsValido = isValid;
        }

        /// <summary>
        /// Returns null both for types without versioning and for a stored null version.
        /// </summary>
        internal static int? GetVersion<T>(this T e) {
            int? version = null;
            if (e.IsAssignableTo<IVersion>()) {
                var v = e.CastAs<IVersion>();
                version = v.Versao;
            }
            return version;
        }

        /// <summary>
        /// With isNew, a versioned entity is reset to look new: its Id is set to 0 so the next
        /// AddItem gives it a fresh Id, and its action is replaced outright with Adicionado rather
        /// than combined with other flags.
        /// </summary>
        internal static void SetVersion<T>(this T e, int? version, bool isNew = false) {
            if (e.IsAssignableTo<IVersion>()) {
                var v = e.CastAs<IVersion>();
                v.Versao = version;
                if (isNew) {
                    var entity = e.CastAs<IEntity>();
                    if (entity.IsNotNull())
                        entity.Id = 0;

                    var multi = e.CastAs<IMultiEntity>();
                    if (multi.IsNotNull())
                        multi.Acao = EnumTipoAcao.Adicionado;
                }
            }
        }

        #endregion

        #region IIndexedEntity

        /// <summary>
        /// Sets 1-based positions on the items themselves, in order. Example: three items get Index
        /// 1, 2 and 3.
        /// </summary>
        public static List<T> ToIndexList<T>(this IEnumerable<T> source) where T : IIndexEntity {
            var result = new List<T>();
            int index = 1;
            foreach (var item in source) {
                item.Index = index;
                result.Add(item);
                index++;
            }
            return result;
        }
        public static void AddIndex<T>(this ICollection<T> collection, IEnumerable<T> values) where T : IIndexEntity {
            foreach (var item in values) {
                collection.AddIndex(item);
            }
        }
        /// <summary>
        /// An item whose Index is already in use is silently skipped. Otherwise it is renumbered to
        /// the highest Index plus 1. Example: with indexes 1 and 2 present, an item with Index 5
        /// becomes 3 and is added, while an item with Index 2 is dropped.
        /// </summary>
        public static void AddIndex<T>(this ICollection<T> collection, T e) where T : IIndexEntity {
            var exist = collection.FirstOrDefault(x => x.Index == e.Index);
            if (exist.IsNull()) {
                e.Index = collection.Count <= 0 ? 1 : collection.Max(x => x.Index) + 1;
                collection.Add(e);
            }
        }

        internal static void SetIndex<T>(this T e, int index) where T : IEntity {
            if (e.IsAssignableTo<IIndexEntity>()) {
                var i = e.CastAs<IIndexEntity>();
                i.Index = index;
            }
        }

        /// <summary>
        /// Returns 0 for entities without an index.
        /// </summary>
        internal static int GetIndex<T>(this T e) where T : IEntity {
            if (e.IsAssignableTo<IIndexEntity>()) {
                var i = e.CastAs<IIndexEntity>();
                return i.Index;
            }
            return 0;
        }

        #endregion

        #region IValidateEntity

        /// <summary>
        /// Returns false when no IFindIndex is registered for T, so an entity type without a lookup
        /// is never reported as existing.
        /// </summary>
        public static bool IsExistente<T>(this T e) where T : class, IEntity {
            var findIndex = IoC.TryResolve<IFindIndex<T>>();
            if (findIndex.IsNotNull())
                return findIndex.FindByIndex(e).IsNotNull();
            return false;
        }

        /// <summary>
        /// Counts index matches other than the entity itself (same Id). Example: matches with Ids 4
        /// and 9, checked against entity 4, leave one match, so the entity is a duplicate.
        /// </summary>
        public static bool IsDuplicado<T>(this T e) where T : class, IEntity {
            var findIndex = IoC.TryResolve<IFindIndex<T>>();
            if (findIndex.IsNotNull() && e.IsNotNull())
                return findIndex.WhereByIndex(e)
                    .Where(x => x.Id != e.Id)
                    .Count() > 0;
            return false;
        }

        #endregion

        #region IHierarchical

        /// <summary>
        /// An empty root selects the nodes whose IdPai is empty as top-level nodes.
        /// </summary>
        public static IEnumerable<T> JoinRoots<T>(this IEnumerable<T> list) where T : IEntity, IHierarchical<T> {
            return list.JoinChildNodes(default(T));
        }

        /// <summary>
        /// Builds the tree recursively from the flat list. Each level filters the whole list again
        /// by IdPai, and each child's Filhos is filled with its own subtree.
        /// </summary>
        public static IEnumerable<T> JoinChildNodes<T>(this IEnumerable<T> list, T root) where T : IEntity, IHierarchical<T> {
            var classification = new List<T>();
            var supportIndex = typeof(IIndexEntity).IsAssignableFrom(typeof(T));

            var childNodes = root.IsEmpty() ? list.Where(x => x.IdPai.IsEmpty()) : list.Where(x => x.IdPai == root.Id);

            // For indexed types, Index stores depth, not sibling position. Roots get 1, their
            // children 2, their grandchildren 3.
            var childIndex = 0;
            if (supportIndex) {
                childIndex = root.IsEmpty() ? 1 : root.GetIndex() + 1;
            }

            foreach (var item in childNodes) {
                if (supportIndex)
                    item.SetIndex(childIndex);

                var subItems = list.JoinChildNodes(item);

                if (item.Filhos.IsNull())
                    item.Filhos = new List<T>();

                // AddUniqueNodes is used so that attaching children does not change their action
                // flags.
                item.Filhos.AddUniqueNodes(subItems);

                classification.Add(item);
            }

            return classification;
        }

        /// <summary>
        /// Flattens the tree depth-first, adding each node's descendants before the node itself.
        /// </summary>
        public static IEnumerable<T> SplitChildNodes<T>(this IEnumerable<T> list) where T : IEntity, IHierarchical<T> {
            var result = new List<T>();

            foreach (var item in list) {
                var hasItens = item.Filhos.HasItems();
                if (hasItens) {
                    var rootsChilds = item.Filhos.SplitChildNodes();
                    result.AddUniqueNodes(rootsChilds);
                }

                result.AddUniqueNodes(new[] { item });
            }

            return result;
        }

        /// <summary>
        /// AddUniqueItem can route through AddItem, which clears Excluido and adds Adicionado.
        /// Saving the action first and writing it back afterwards keeps the node's original state.
        /// </summary>
        private static void AddUniqueNodes<T>(this ICollection<T> value, IEnumerable<T> items) where T : IEntity {
            foreach (var item in items) {
                var action = item.GetAction();
                value.AddUniqueItem(item);
                if (item.IsAssignableTo<IMultiEntity>())
                    item.CastAs<IMultiEntity>().Acao = action;
            }
        }

        /// <summary>
        /// Flattens each item's ancestry from HierarchicalHelper into one list. Nodes shared
        /// between items are added once, with their actions kept.
        /// </summary>
        public static IEnumerable<T> SplitParentNodes<T>(this IEnumerable<T> list) where T : IEntity, IHierarchical<T> {
            var result = new List<T>();

            foreach (var item in list) {
                var parentNodes = HierarchicalHelper.SplitParentNodes(item);
                result.AddUniqueNodes(parentNodes);
            }

            return result;
        }

        #endregion

    }
}
