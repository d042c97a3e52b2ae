/*
 * Builds ADO.NET DataTables from entity classes by reflection. Properties that carry a
 * ColumnAttribute define the columns, named by the attribute and typed by the property.
 * GetTableName names the table. AddEntity copies one entity's values into a new row keyed by those
 * same column names, so it needs a table that has those columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Reflection;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public static class DataTableHelper
    {
        public static void AddEntity<T>(this DataTable dt, T entity)
        {
            DataRow row = dt.NewRow();
            FillColumns(entity, row);
            dt.Rows.Add(row);
        } 

        private static void FillColumns<T>(T entity, DataRow row)
        {
            PropertyInfo[] pis = entity.GetType().GetProperties();

            foreach (var pi in pis)
                FillColumn(entity, row, pi);
        }

        private static void FillColumn<T>(T entity, DataRow row, PropertyInfo pi)
        {
            var columns = pi.GetCustomAttributes(typeof(ColumnAttribute), false);
            // Properties without a ColumnAttribute are skipped and need no column; for the others
            // the row must have a column named ca.Name, or the indexer throws.
            if (columns.IsNull() || columns.Length <= 0) return;

            ColumnAttribute ca = columns[0] as ColumnAttribute;
            object value = pi.GetValue(entity, null);

            // Enums whose underlying type is Int32 are stored as their int value, which
            // GetHashCode returns for such enums; other enums keep the enum object. A null value
            // becomes DBNull.Value.
            if (pi.PropertyType.IsEnum &&
                Enum.GetUnderlyingType(pi.PropertyType).Name.ToLower().Equals("int32"))
                value = (value as Enum).GetHashCode();

            row[ca.Name] = value ?? DBNull.Value;
        }

        public static DataTable CreateDataTableByEntity<T>()
            where T : class, IEntity
        {
            // T needs a public parameterless constructor; the instance only supplies the table
            // name and the property list.
            var entity = Activator.CreateInstance<T>();

            var dt = new DataTable(entity.GetTableName());

            var pis = entity.GetType().GetProperties();

            foreach (var pi in pis)
            {
                var column = pi.GetAttribute<ColumnAttribute>();

                if (column.IsNotNull())
                {
                    // Fully qualified because this namespace also declares its own DataColumn
                    // class.
                    var dc = new System.Data.DataColumn();
                
                    dc.ColumnName = column.Name;
                    // Generic property types are unwrapped to their first type argument, since
                    // DataColumn does not take Nullable<T>; an int? property gives an Int32
                    // column.
                    dc.DataType = pi.PropertyType.IsGenericType ? pi.PropertyType.GetGenericArguments()[0] : pi.PropertyType;

                    dt.Columns.Add(dc);
                }
            }

            return dt;
        }

        public static DataTable CreateDataTableByEntity<T>(T entity, IList<System.Data.DataColumn> columns = null)
            where T : class, IEntity
        {
            var dt = CreateDataTableByEntity<T>();

            // Extra columns go after the attribute columns; a name that is already in the table
            // makes Add throw.
            if (columns.IsNotNull())
            {
                foreach (var col in columns)
                    dt.Columns.Add(col);
            }

            return dt;
        }

        /// <summary>
        /// Unlike the other overloads, only the table name comes from T; the columns are just those
        /// passed in, and null gives a table with none.
        /// </summary>
        public static DataTable CreateDataTableByEntity<T>(IList<System.Data.DataColumn> columns)
            where T : class, IEntity
        {
            var entity = Activator.CreateInstance<T>();

            var dt = new DataTable(entity.GetTableName());

            if (columns.IsNotNull())
            {
                foreach (var col in columns)
                    dt.Columns.Add(col);
            }

            return dt;
        }
    }
}
