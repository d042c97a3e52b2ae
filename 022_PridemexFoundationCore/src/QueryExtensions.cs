/*
 * Extension methods that materialise entity queries, walk parent/child hierarchies and build
 * paged, filtered and sorted result lists. QueryToList runs a query under a global lock with the
 * aspect block held, and uses an IQueryToList<T> from IoC when one is registered. The hierarchy
 * helpers recurse one level at a time and run a Count at each level to decide whether to go
 * deeper. The ToObjectDataList overloads all lead to one IQueryable and one IEnumerable
 * implementation. Each applies Where, OrderBy, Select and TakePage, built as
 * System.Linq.Dynamic.Core strings from DataColumn descriptors, then maps each row back to T.
 * Where writes the type and default filter type back onto the columns, and TakePage writes the
 * total row count onto the pagination it is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Linq.Dynamic.Core;
using System.Reflection;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Foundation.Core
{
    public static class QueryExtensions
    {
		/// <summary>
		/// Runs the query while holding AspectSetting.Locker, so only one thread at a time is
		/// inside this block. If IoC resolves an IQueryToList&lt;T&gt;, that object builds the
		/// list; otherwise plain ToList does.
		/// </summary>
		public static IList<T> QueryToList<T>(this IQueryable<T> query)
			where T : class, IEntity
        {
			IList<T> result;
			// Unblock in the finally block runs only when this flag is true, meaning Block
			// returned true or an exception was raised.
			bool blocked = false;

			lock (AspectSetting.Locker)
			{
				try
				{
					blocked = AspectSetting.Block();
					var iQuerytoList = IoC.TryResolve<IQueryToList<T>>();
					if (iQuerytoList.IsNotNull())
					{
						result = iQuerytoList.QueryToList(query);
					}
					else
					{
						result = query.ToList();
					}
				}
				catch
				{
					// Any exception forces the flag to true, so Unblock runs before the exception
					// is rethrown even if Block returned false.
					blocked = true;
					throw;
				}
				finally
				{
					if (blocked)
					{
						AspectSetting.Unblock();
					}
				}
			}

            return result;
        }
	    
		public static IQueryable<T> SelectVersion<T>(this IQueryable<T> query, int? version)
			where T : class, IEntity, IVersion
		{
			// When version.IsEmpty() holds, no version filter is applied.
			if (version.IsEmpty())
			{
				return query;
			}

		    // Keeps unversioned rows and rows at or below the requested version; for version 3,
		    // Versao null, 1, 2 and 3 are kept and 4 is dropped.
		    return query.Where(x => x.Versao == null || x.Versao <= version);
		}

		/// <summary>
		/// Obtém um novo código para a entidade
		/// </summary>
		/// <returns>Código da nova entidade</returns>
		public static int NewCode<T>(this IQueryable<T> query)
			where T : class, IEntity, ICodeEntity
		{
			// Projects only the codes, so the count and the maximum both run on Codigo.
			IQueryable<int> codigos = query
				.Select(x => x.Codigo);

			// Count is checked first, so Max never runs on an empty set; codes 4, 7 and 2 give 8,
			// and no rows give 1.
			return codigos.Count() > 0 ?
				codigos.OrderByDescending(x => x).Max(x => x) + 1 :
				1;
		}

		/// <summary>
		/// Filtra por período
		/// </summary>
		public static IQueryable<T> SelectRange<T>(
			this IQueryable<T> query, DateTime inicio, DateTime fim)
				where T : class, IDateRange
		{
			// Overlap test with inclusive bounds: a row is dropped only if it ended before inicio
			// or starts after fim. For the range 10 to 20, rows 1–5 and 25–30 are dropped, a row
			// ending exactly on 10 is kept, and a row with a null DataFim starting at 15 is kept.
			return query.Where(x => !(inicio > x.DataFim && x.DataFim != null || fim < x.DataInicio));
		}

		public static IQueryable<T> JoinParent<T>(this IQueryable<T> query)
			where T : class, IHierarchical<T>, IEntity
		{
			// The lookup set for parents is the whole set of T, not just the caller's query.
			var fullQuery = DbSetHelper.Set<T>().Query();

			return JoinParent<T>(query, fullQuery);
		}
		
		/// <summary>
		/// Adds every ancestor to the query. For C→B→A (IdPai chain) the result is {C} ∪ ({B} ∪
		/// {A}). Recursion stops only when a level finds no parent rows, and each level costs one
		/// Count.
		/// </summary>
		public static IQueryable<T> JoinParent<T>(this IQueryable<T> query, IQueryable<T> fullQuery)
			where T : class, IHierarchical<T>, IEntity
		{
			IQueryable<T> parentQuery = query
				.Join(fullQuery, x => x.IdPai, x => x.Id, (x, y) => y)
				.Distinct();

			if (parentQuery.Count() > 0)
			{
				IQueryable<T> unionQuery = parentQuery.JoinParent(fullQuery);
				return query.Union(unionQuery);
			}

			return query;
		}

		/// <summary>
		/// Keeps rows of query that match the predicate themselves or have some descendant in
		/// fullQuery that matches. For A→B→C with only C matching, the innermost call returns {C},
		/// its IdPai keeps B, and B's IdPai keeps A.
		/// </summary>
		public static IQueryable<T> RecursiveWhere<T>(this IQueryable<T> query, IQueryable<T> fullQuery, Expression<Func<T, bool>> where)
			where T : class, IHierarchical<T>, IEntity
		{
			var idsQuery = query.Select(x => x.Id);
			// Children of the current level are the rows in fullQuery whose parent id is among
			// this level's ids.
			var subquery = fullQuery.Where(x => idsQuery.Contains(x.IdPai.Value));
			if (subquery.Count() > 0)
			{
				// The recursion returns the matching descendants of the next level, and selecting
				// their IdPai turns them into ids of rows at this level.
				var recursiveQuery = subquery
					.RecursiveWhere(fullQuery, where)
					.Select(x => x.IdPai);

				return query
					.Where(x => recursiveQuery.Contains(x.Id))
					.Union(query.Where(where));
			}
			
			// A leaf level has no children, so only the predicate itself decides.
			return query.Where(where);
		}

		public static IQueryable<T> JoinChild<T>(this IQueryable<T> query)
			where T : class, IHierarchical<T>, IEntity
		{
			// Like JoinParent, the lookup set is the whole set of T.
			var fullQuery = DbSetHelper.Set<T>().Query();

			return JoinChild<T>(query, fullQuery);
		}

		/// <summary>
		/// Adds every descendant, the mirror of JoinParent: each step joins Id to the child's
		/// IdPai, and recursion ends at the first level without children.
		/// </summary>
		public static IQueryable<T> JoinChild<T>(this IQueryable<T> query, IQueryable<T> fullQuery)
			where T : class, IHierarchical<T>, IEntity
		{
			IQueryable<T> subquery = query
				.Join(fullQuery, x => x.Id, x => x.IdPai, (x, y) => y)
				.Distinct();

			if (subquery.Count() > 0)
			{
				IQueryable<T> unionQuery = subquery.JoinChild(fullQuery);
				return query.Union(unionQuery);
			}

			return query;
		}

		/// <summary>
		/// In-memory parent resolution. Parents are resolved recursively first, so the Right value
		/// a row receives is the parent already passed through resultSelector. A row with no parent
		/// in fullQuery still appears, with Right null.
		/// </summary>
		public static IEnumerable<T> LeftJoinParent<T>(this IEnumerable<T> query,
			IEnumerable<T> fullQuery, Func<LeftJoin<T, T>, T> resultSelector)
				where T : class, IHierarchical<T>, IEntity
		{
			List<T> subquery = query
				.Join(fullQuery, x => x.IdPai, x => (int?)x.Id, (x, y) => y)
				.Distinct().ToList();

			// If no row has a parent in fullQuery, the original sequence is returned as is, and
			// resultSelector is not applied.
			if (subquery.Count() > 0)
			{
				List<T> joinquery = subquery
					.LeftJoinParent(fullQuery, resultSelector).ToList();

				return query
					.LeftJoin(joinquery, x => x.IdPai, x => (int?)x.Id, resultSelector)
					.ToList();
			}

			return query;
		}
		
		/// <summary>
		/// Left outer join kept as an expression so the query provider can translate it. A left row
		/// with no match yields one LeftJoin whose Right is default; a left row with n matches
		/// yields n results.
		/// </summary>
		public static IQueryable<TResult> LeftJoin<TLeft, TRight, TKey, TResult>(this IQueryable<TLeft> leftQuery, IEnumerable<TRight> rightQuery, 
			Expression<Func<TLeft, TKey>> leftKeySelector, Expression<Func<TRight, TKey>> rightKeySelector, 
			Expression<Func<LeftJoin<TLeft, TRight>, TResult>> resultSelector)
		{
			return leftQuery
				.GroupJoin(rightQuery, leftKeySelector, rightKeySelector, (x, y) => new { outer = x, inner = y })
				.SelectMany(x => x.inner.DefaultIfEmpty(), (x, y) => new LeftJoin<TLeft, TRight> { Left = x.outer, Right = y })
				.Select(resultSelector);
		}

		/// <summary>
		/// Same left outer join for LINQ to Objects, using delegates; the result is deferred until
		/// enumerated.
		/// </summary>
		public static IEnumerable<TResult> LeftJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> leftQuery, IEnumerable<TRight> rightQuery,
			Func<TLeft, TKey> leftKeySelector, Func<TRight, TKey> rightKeySelector, 
			Func<LeftJoin<TLeft, TRight>, TResult> resultSelector)
		{
			var groupQuery = leftQuery
				.GroupJoin(rightQuery, leftKeySelector, rightKeySelector, (x, y) => new { outer = x, inner = y });

			var completeQuery = groupQuery
				.SelectMany(x => x.inner.DefaultIfEmpty(), (x, y) => new LeftJoin<TLeft, TRight>()	{
					Left = x.outer,
					Right = y
				});

			return completeQuery.Select(resultSelector);
		}

	    #region IQueryable<T>
		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable<T> query)
			where T : class
		{
			return query.ToObjectDataList(DataPagination.Default);
		}

		/// <summary>
		/// A null currentObj is replaced by a new ObjectDataList, and its Pagination and Columns
		/// are used.
		/// </summary>
		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable<T> query, IObjectDataList currentObj)
			where T : class
		{
			var oldObj = currentObj ?? new ObjectDataList();
			return query.ToObjectDataList(oldObj.Pagination, oldObj.Columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable<T> query, params DataColumn[] columns)
			where T : class
		{
			return query.ToObjectDataList(DataPagination.Default, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable<T> query, DataPagination pagination)
			where T : class
		{
			return query.ToObjectDataList(pagination, new DataColumn[] {});
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable<T> query, 
			DataPagination pagination, params DataColumn[] columns)
				where T : class
		{
			// The cast to non-generic IQueryable sends the call to the implementation below;
			// without it, overload resolution would pick this same method and recurse.
			return ((IQueryable)query).ToObjectDataList<T>(pagination, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable query)
			where T : class
		{
			return query.ToObjectDataList<T>(DataPagination.Default);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable query, IObjectDataList currentObj)
			where T : class
		{
			var oldObj = currentObj ?? new ObjectDataList();
			return query.ToObjectDataList<T>(oldObj.Pagination, oldObj.Columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable query, params DataColumn[] columns)
			where T : class
		{
			return query.ToObjectDataList<T>(DataPagination.Default, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable query, DataPagination pagination)
			where T : class
		{
			return query.ToObjectDataList<T>(pagination, new DataColumn[] {});
		}

		/// <summary>
		/// The order of steps matters. Filters and sorts name members of T, so they run before
		/// Select changes the row shape, and Skip/Take follow an explicit order so pages are
		/// deterministic.
		/// </summary>
		public static IObjectDataList<T> ToObjectDataList<T>(this IQueryable query, 
			DataPagination pagination, params DataColumn[] columns)
				where T : class
		{
			ObjectDataList<T> objectDataList = new ObjectDataList<T>();
			objectDataList.Pagination = pagination;
			objectDataList.Columns = columns;

			IQueryable objQuery = (IQueryable)query;
			objQuery = objQuery.Where<T>(columns);
			objQuery = objQuery.OrderBy<T>(columns);
			objQuery = objQuery.Select<T>(columns);
			// TakePage also stores the total filtered row count on pagination.
			objQuery = objQuery.TakePage(pagination);

			// Rows are dynamic projections, so ToList<T> maps each one back to T.
			objectDataList.DataList = objQuery.ToList<T>();

			return objectDataList;
		}

		public static IQueryable Where<T>(this IQueryable query, params DataColumn[] columns)
			where T : class
		{
			if (columns.HasItems())
			{
				int paramCount = 0;
				string whereQuery = string.Empty;
				List<object> paramList = new List<object>();

				foreach (var col in columns)
				{
					Type colType = GetColumnType(col.FieldName, typeof(T));

					col.SetColumnType(colType);

					if (col.Filter.IsNotEmpty())
					{
						// A Default filter type is replaced on the column itself: Contains for
						// strings, Equals for any other type.
						if (col.FilterType == EnumFilterType.Default)
						{
							col.FilterType = GetDefaultFilterType(colType);
						}

						col.ValidateFilter(colType);

						string filter = GetFilter(col.FieldName, col.FilterType, ref paramCount);

						whereQuery = whereQuery.IsNotEmpty() ?
							whereQuery + " AND " + filter :
							filter;

						paramList.AddParamToFilter(col.Filter, colType);
					}
				}

				if (paramCount > 0)
				{
					// Placeholders expected (two for Between, one otherwise) must equal the number
					// of filter values supplied. For example, Between with one value throws
					// BusinessException before the query is changed.
					if (paramCount != paramList.Count)
					{
						string message = string.Format("A quantidade de filtros esperada não corresponde com a quantidade de filtros informada. Esperado: {0}. Informado: {1}", paramCount, paramList.Count);
						throw new BusinessException(message);
					}

					query = query.Where(whereQuery, paramList.ToArray());
				}
			}

			return query;
		}
		
        /// <summary>
        /// Builds the sort string from columns whose Sort is set, in column order, such as "Nome
        /// asc,Data desc". If columns exist but none sorts, it sorts ascending by the "Id" column
        /// or else the first column. With no columns, an IEntity sorts by Id, and any other type
        /// sorts by its first value-type property.
        /// </summary>
        public static IQueryable OrderBy<T>(this IQueryable query, params DataColumn[] columns)
			where T : class
        {
			string orderQuery = string.Empty;

            if (columns.HasItems())
			{
				foreach (var col in columns)
				{
					if (col.Sort != EnumSortOrder.NotSort)
					{
						string sortOrder = GetSortOrder(col.FieldName, col.Sort);

						orderQuery = orderQuery.IsNotEmpty() ? 
							orderQuery + "," + sortOrder : 
							sortOrder;
					}
				}

				if (orderQuery.IsEmpty())
				{
					DataColumn col = columns.FirstOrDefault(x => x.FieldName == "Id") ?? columns.First();
					orderQuery = GetSortOrder(col.FieldName, EnumSortOrder.Acending);
				}
			}
			else if (typeof(T).IsAssignableTo<IEntity>())
			{
				orderQuery = GetSortOrder("Id", EnumSortOrder.Acending);
			}
			else
			{
				var type = typeof(T);
				var propUsable = type.GetProperties().FirstOrDefault(x => x.PropertyType.IsValueType());
				orderQuery = GetSortOrder(propUsable.Name, EnumSortOrder.Acending);
			}

			return query.OrderBy(orderQuery);
        }

		/// <summary>
		/// Builds a nested Dynamic LINQ projection from dotted field names. navPropDict maps a
		/// parent segment ("__this" is the root) to the names selected under it. For "Id",
		/// "Cliente.Nome" and "Cliente.Codigo" it gives __this:[Id, Cliente] and
		/// Cliente:[Cliente.Nome, Cliente.Codigo], which BuildSelect turns into
		/// "new(Id,new(Cliente.Nome,Cliente.Codigo) as Cliente)".
		/// </summary>
		public static IQueryable Select<T>(this IQueryable query, params DataColumn[] columns)
			where T : class
        {
			IQueryable objQuery = query;
			string selectQuery = string.Empty;

			if (columns.HasItems())
			{
				Dictionary<string, IList<string>> navPropDict = new Dictionary<string, IList<string>>();

				foreach (var col in columns)
				{
					var navPropTree = col.FieldName.SplitWith(".").ToArray();

					Type objType = typeof(T);


                    for (int i = 0; i < navPropTree.Length; i++)
                    {
                        // Resolves the type of segment i only, by walking the path up to that
                        // index.
                        Type colType = GetColumnType(col.FieldName, objType, i);
                        string parentClass = i == 0 ? "__this" : navPropTree[i - 1];

                        string className = string.Empty;
                        if (i == navPropTree.Length - 1)
                        {
                            className = col.FieldName;
                        }
                        else if (colType.IsValueType() || colType.IsEnumerable())
                        {
                            className = navPropTree.Take(navPropTree.Length - 1).JoinWith(".");
                            i = navPropTree.Length - 1;
                        }
                        else
                        {
							className = navPropTree.Skip(i).FirstOrDefault();
                        }

						if (navPropDict.ContainsKey(parentClass) == false)
						{
							navPropDict.Add(parentClass, new List<string>() { className });
						}
						else
						{
							// AddUnique stops a segment shared by several columns, such as
							// Cliente, from appearing twice.
							navPropDict[parentClass].AddUnique(className);
						}
					}
				}

				// Every column registers its first segment under "__this", so this entry exists
				// whenever columns has items.
				selectQuery = BuildSelect(navPropDict[ "__this" ].ToArray(), navPropDict);

				objQuery = objQuery.Select(selectQuery);
			}

			return objQuery;
        }

		/// <summary>
		/// Utilizado no entity framework
		/// </summary>
		public static IQueryable TakePage(this IQueryable query, DataPagination pagination)
		{
			// Counts after filtering and projection but before paging. Page is 1-based: Page 3
			// with Size 20 skips 40 rows and takes 20.
			pagination.Total = query.Count();
			return query.Skip((pagination.Page - 1) * pagination.Size).Take(pagination.Size);
		}

		public static IList<T> ToList<T>(this IQueryable query)
			where T : class
		{
			// Lazy loading is off while rows are enumerated and mapped, and the loop sets it to
			// true afterwards.
			AspectSetting.LazyLoadEnabled = false;

			var list = new List<T>();
			foreach (var obj in query)
			{
				var item = MapHelper.Map<object, T>(obj);
				list.Add(item);
			}

			AspectSetting.LazyLoadEnabled = true;

			return list;
		}

		/// <summary>
		/// Recursive: a name with its own dictionary entry becomes "new(...) as Name" built from
		/// its children, and any other name is emitted as written.
		/// </summary>
		private static string BuildSelect(string[] cols, IDictionary<string, IList<string>> dic)
		{
			string selectParam = string.Empty;

			foreach (string x in cols)
			{
                string selectString = string.Empty;
				if (dic.ContainsKey(x))
				{
					selectString = BuildSelect(dic[x].ToArray(), dic);
					selectString = string.Format("{0} as {1}", selectString, x);
				}
				else
				{
                    selectString = x;
				}

				selectParam = selectParam.IsEmpty() ? selectString : selectParam + "," + selectString;
			}

			return string.Format("new({0})", selectParam);
		}

		private static string GetFilter(string fieldName, EnumFilterType filterType, ref int paramCount)			
		{
			string filter = string.Empty;
			switch (filterType)
			{
				case EnumFilterType.Contains:
					filter = string.Format("{0}.Contains(@{1})", fieldName, paramCount++);
					break;
				case EnumFilterType.StartsWith:
					filter = string.Format("{0}.StartsWith(@{1})", fieldName, paramCount++);
					break;
				case EnumFilterType.EndWith:
					filter = string.Format("{0}.EndsWith(@{1})", fieldName, paramCount++);
					break;
				case EnumFilterType.NotContains:
					filter = string.Format("!{0}.Contains(@{1})", fieldName, paramCount++);
					break;
				case EnumFilterType.Equals:
					filter = string.Format("{0} == @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.NotEquals:
					filter = string.Format("{0} != @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.GreaterThan:
					filter = string.Format("{0} > @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.GreaterThanOrEqual:
					filter = string.Format("{0} >= @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.LessThan:
					filter = string.Format("{0} < @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.LessThanOrEqual:
					filter = string.Format("{0} <= @{1}", fieldName, paramCount++);
					break;
				case EnumFilterType.BetweenInclusive:
					filter = string.Format("(@{0} <= {1} AND {1} <= @{2})", paramCount++, fieldName, paramCount++);
					break;
				case EnumFilterType.BetweenExclusive:
					filter = string.Format("(@{0} < {1} AND {1} < @{2})", paramCount++, fieldName, paramCount++);
					break;
			}
			return filter;
		}

		/// <summary>
		/// Adds one value per filter string, converted by ConvertToType to the column type, in the
		/// same column order that GetFilter numbers the placeholders.
		/// </summary>
		private static void AddParamToFilter(this IList<object> list, string[] filters, Type colType)
		{
			foreach (var f in filters)
			{
				object objParam = f.ConvertToType(colType);
				list.Add(objParam);
			}
		}

		private static string GetSortOrder(string field, EnumSortOrder sort)
		{
			string sortOrder = string.Empty;
			switch (sort)
			{
				case EnumSortOrder.Acending:
					sortOrder = string.Format("{0} asc", field);
					break;
				case EnumSortOrder.Descending:
					sortOrder = string.Format("{0} desc", field);
					break;
			}

			return sortOrder;
		}

		/// <summary>
		/// Walks a dotted path by reflection. Index -1 resolves the whole path, and index n stops
		/// after segment n; for "Cliente.Nome", index 0 gives Cliente's type and -1 gives Nome's.
		/// An unknown segment throws BusinessException.
		/// </summary>
		private static Type GetColumnType(string fieldName, Type objectType, int index = -1)
		{
			Type colType = objectType;
			var navPropType = fieldName.SplitWith(".").ToArray();

			for (int i = 0; i < navPropType.Length; i++)
			{
				if (index == -1 || index >= i)
				{
					var propInfo = colType.GetProperty(navPropType[i]);

					if (propInfo.IsNull())
					{
						string message = string.Format("A propriedade '{0}' não existe no tipo '{1}'.",
							navPropType[i], colType);
						throw new BusinessException(message);
					}

					colType = propInfo.PropertyType;
				}
				else
				{
					break;
				}
			}

			return colType;
		}

		/// <summary>
		/// Sorts the column into a category by exact type match. Nullable types such as int? or
		/// DateTime? match no branch and stay Object.
		/// </summary>
		private static void SetColumnType(this DataColumn column, Type type)
		{
			var filterType = EnumColumnType.Object;

			if (type.IsString())
			{
				filterType = EnumColumnType.String;
			}
			else if (type.IsEnum)
			{
				filterType = EnumColumnType.Enum;
			}
			else if (type == typeof(DateTime))
			{
				filterType = EnumColumnType.DateTime;
			}
			else if (type == typeof(Boolean))
			{
				filterType = EnumColumnType.Boolean;
			}
			else if (type == typeof(int) ||
					 type == typeof(long) ||
					 type == typeof(short) ||
					 type == typeof(char) ||
					 type == typeof(byte) ||
					 type == typeof(sbyte) ||
					 type == typeof(TimeSpan) ||
					 type == typeof(decimal) ||
					 type == typeof(double) ||
					 type == typeof(float))
			{
				filterType = EnumColumnType.Number;
			}

			column.Type = filterType;
		}

		/// <summary>
		/// Reads the ApplyTo flags attached to the filter type value and rejects a column whose
		/// category lacks the flag. Types in no category, such as nullable ones, are never
		/// rejected.
		/// </summary>
		private static void ValidateFilter(this DataColumn col, Type colType)
		{
			if (col.Filter.IsNotEmpty())
			{
				var applyTo = col.FilterType.GetKeyValue<EnumColumnType>("ApplyTo");

				bool invalid =
					(colType.IsString() && !applyTo.HasFlag(EnumColumnType.String)) ||
					(colType.IsEnum && !applyTo.HasFlag(EnumColumnType.Enum)) ||
					(colType == typeof(bool) && !applyTo.HasFlag(EnumColumnType.Boolean)) ||
					(colType == typeof(DateTime) && !applyTo.HasFlag(EnumColumnType.DateTime)) ||
					((colType == typeof(int) ||
					  colType == typeof(long) ||
					  colType == typeof(short) ||
					  colType == typeof(char) ||
					  colType == typeof(byte) ||
					  colType == typeof(sbyte) ||
					  colType == typeof(TimeSpan) ||
					  colType == typeof(decimal) ||
					  colType == typeof(double) ||
					  colType == typeof(float)) &&
					 !applyTo.HasFlag(EnumColumnType.Number));

				if (invalid)
				{
					string message = string.Format("Não é possível utilizar o filtro '{0}' em uma coluna do tipo '{1}'.", col.FilterType, colType);
					throw new BusinessException(message);
				}
			}
		}

		private static EnumFilterType GetDefaultFilterType(Type colType)
		{
			if (colType.IsString())
			{
				return EnumFilterType.Contains;
			}
			else
			{
				return EnumFilterType.Equals;
			}
		}
	    #endregion

	    #region IEnumarable<T>
		/// <summary>
		/// Same pipeline for in-memory sequences. Each step wraps the source in AsQueryable so the
		/// Dynamic LINQ strings run against LINQ to Objects.
		/// </summary>
		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable<T> query)
			where T : class
		{
			return query.ToObjectDataList(DataPagination.Default);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable<T> query, IObjectDataList currentObj)
			where T : class
		{
			var oldObj = currentObj ?? new ObjectDataList();
			return query.ToObjectDataList(oldObj.Pagination, oldObj.Columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable<T> query, params DataColumn[] columns)
			where T : class
		{
			return query.ToObjectDataList(DataPagination.Default, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable<T> query, DataPagination pagination)
			where T : class
		{
			return query.ToObjectDataList(pagination, new DataColumn[] {});
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable<T> query, 
			DataPagination pagination, params DataColumn[] columns)
				where T : class
		{
			// The cast to IEnumerable sends the call to the non-generic implementation, avoiding
			// recursion into this overload.
			return ((IEnumerable)query).ToObjectDataList<T>(pagination, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable query)
			where T : class
		{
			return query.ToObjectDataList<T>(DataPagination.Default);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable query, IObjectDataList currentObj)
			where T : class
		{
			var oldObj = currentObj ?? new ObjectDataList();
			return query.ToObjectDataList<T>(oldObj.Pagination, oldObj.Columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable query, params DataColumn[] columns)
			where T : class
		{
			return query.ToObjectDataList<T>(DataPagination.Default, columns);
		}

		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable query, DataPagination pagination)
			where T : class
		{
			return query.ToObjectDataList<T>(pagination, new DataColumn[] {});
		}

		/// <summary>
		/// Same order as the IQueryable version: filter, sort, project, page, then map. Mapping
		/// happens inline here, without the LazyLoadEnabled change.
		/// </summary>
		public static IObjectDataList<T> ToObjectDataList<T>(this IEnumerable query, 
			DataPagination pagination, params DataColumn[] columns)
				where T : class
		{
			ObjectDataList<T> objectDataList = new ObjectDataList<T>();
			objectDataList.Pagination = pagination;
			objectDataList.Columns = columns;

			IEnumerable objQuery = (IEnumerable)query;
			objQuery = objQuery.Where<T>(columns);
			objQuery = objQuery.OrderBy<T>(columns);
			objQuery = objQuery.Select<T>(columns);
			objQuery = objQuery.TakePage(pagination);

			var list = new List<T>();
			foreach (var obj in objQuery)
			{
				var item = MapHelper.Map<object, T>(obj);
				list.Add(item);
			}

			objectDataList.DataList = list;

			return objectDataList;
		}
		
		public static IEnumerable Where<T>(this IEnumerable query, params DataColumn[] columns)
			where T : class
		{
			if (columns.HasItems())
			{
				int paramCount = 0;
				string whereQuery = string.Empty;
				List<object> paramList = new List<object>();

				foreach (var col in columns)
				{
					Type colType = GetColumnType(col.FieldName, typeof(T));

					col.SetColumnType(colType);

					if (col.Filter.IsNotEmpty())
					{
						if (col.FilterType == EnumFilterType.Default)
						{
							col.FilterType = GetDefaultFilterType(colType);
						}

						col.ValidateFilter(colType);

						string filter = GetFilter(col.FieldName, col.FilterType, ref paramCount);

						whereQuery = whereQuery.IsNotEmpty() ?
							whereQuery + " AND " + filter :
							filter;

						paramList.AddParamToFilter(col.Filter, colType);
					}
				}

				if (paramCount > 0)
				{
					if (paramCount != paramList.Count)
					{
						string message = string.Format("A quantidade de filtros esperada não corresponde com a quantidade de filtros informada. Esperado: {0}. Informado: {1}", paramCount, paramList.Count);
						throw new BusinessException(message);
					}

					// Non-generic AsQueryable needs the source to implement IEnumerable<T> for
					// some element type, or it throws ArgumentException.
					query = query.AsQueryable().Where(whereQuery, paramList.ToArray());
				}
			}

			return query;
		}
		
        public static IEnumerable OrderBy<T>(this IEnumerable query, params DataColumn[] columns)
			where T : class
        {
			string orderQuery = string.Empty;

            if (columns.HasItems())
			{
				foreach (var col in columns)
				{
					if (col.Sort != EnumSortOrder.NotSort)
					{
						string sortOrder = GetSortOrder(col.FieldName, col.Sort);

						orderQuery = orderQuery.IsNotEmpty() ? 
							orderQuery + "," + sortOrder : 
							sortOrder;
					}
				}

				if (orderQuery.IsEmpty())
				{
					DataColumn col = columns.FirstOrDefault(x => x.FieldName == "Id") ?? columns.First();
					orderQuery = GetSortOrder(col.FieldName, EnumSortOrder.Acending);
				}
			}
			else if (typeof(T).IsAssignableTo<IEntity>())
			{
				orderQuery = GetSortOrder("Id", EnumSortOrder.Acending);
			}
			else
			{
				var type = typeof(T);
				var propUsable = type.GetProperties().FirstOrDefault(x => x.PropertyType.IsValueType());
				orderQuery = GetSortOrder(propUsable.Name, EnumSortOrder.Acending);
			}

			// The fallback rules for the sort match the IQueryable OrderBy above.
			return query.AsQueryable().OrderBy(orderQuery);
        }

		public static IEnumerable Select<T>(this IEnumerable query, params DataColumn[] columns)
			where T : class
        {
			IEnumerable objQuery = query;
			string selectQuery = string.Empty;

			if (columns.HasItems())
			{
				Dictionary<string, IList<string>> navPropDict = new Dictionary<string, IList<string>>();

				foreach (var col in columns)
				{
					var navPropTree = col.FieldName.SplitWith(".").ToArray();

					Type objType = typeof(T);


                    for (int i = 0; i < navPropTree.Length; i++)
                    {
                        Type colType = GetColumnType(col.FieldName, objType, i);
                        string parentClass = i == 0 ? "__this" : navPropTree[i - 1];

                        string className = string.Empty;
                        if (i == navPropTree.Length - 1)
                        {
                            className = col.FieldName;
                        }
                        else if (colType.IsValueType() || colType.IsEnumerable())
                        {
                            className = navPropTree.Take(navPropTree.Length - 1).JoinWith(".");
                            i = navPropTree.Length - 1;
                        }
                        else
                        {
							className = navPropTree.Skip(i).FirstOrDefault();
                        }

						if (navPropDict.ContainsKey(parentClass) == false)
						{
							navPropDict.Add(parentClass, new List<string>() { className });
						}
						else
						{
							navPropDict[parentClass].AddUnique(className);
						}
					}
				}

				selectQuery = BuildSelect(navPropDict[ "__this" ].ToArray(), navPropDict);

				// The projection string is built exactly as in the IQueryable Select above.
				objQuery = objQuery.AsQueryable().Select(selectQuery);
			}

			return objQuery;
        }

		public static IEnumerable TakePage(this IEnumerable query, DataPagination pagination)
		{
			// Count enumerates the whole deferred pipeline once, and the page is enumerated again
			// when the caller reads the result.
			pagination.Total = query.AsQueryable().Count();
			return query.AsQueryable().Skip((pagination.Page - 1) * pagination.Size).Take(pagination.Size);
		}
	    #endregion
	}
}
