/*
 * Holds what a paginated list view needs: column definitions, paging state, filter parameters and,
 * in the generic form, the rows themselves. Creating an ObjectDataList fills Pagination from
 * DataPagination.Default, while Columns, Parameters and DataList start out null.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class DataColumn
    {
        public string Field { get; set; }
        public string[] Filter { get; set; }

        public EnumColumnType Type { get; set; }
        public EnumFilterType FilterType { get; set; }

        /// <summary>
        /// Ascending|Descending
        /// </summary>
        public EnumSortOrder Sort { get; set; }

        /// <summary>
        /// Recupera o Nome do Campo
        /// </summary>
        public string FieldName
        {
            get
            {
                // Takes the first piece that SplitWith returns for the separator " as "; if that
                // sequence is empty, FirstOrDefault returns null.
                return Field.SplitWith(" as ").FirstOrDefault();
            }
        }
    }

    public class DataPagination
    {
        public static DataPagination Default
        {
            get
            {
                // Each call builds a new instance, so a list that changes its Page or Sizes does
                // not change the defaults other lists receive.
                return new DataPagination()
                {
                    Page = 1,
                    Size = 10,
                    Total = 0,
                    Sizes = new[] { 5, 10, 20 }
                };
            }
        }

        public int Page { get; set; }

        public int Total { get; set; }

        public int Size { get; set; }

        public int[] Sizes { get; set; }
    }

    public class ObjectDataList : IObjectDataList
    {
        public ObjectDataList()
        {
            // Pagination is set here so it is not null until a caller replaces it.
            this.Pagination = DataPagination.Default;
        }

        public DataColumn[] Columns { get; set; }

        public DataPagination Pagination { get; set; }

        public object Parameters { get; set; }
    }

    public class ObjectDataList<T> : ObjectDataList, IObjectDataList<T>
    {
        public ObjectDataList() : base() { }

        public IList<T> DataList { get; set; }
    }
}
