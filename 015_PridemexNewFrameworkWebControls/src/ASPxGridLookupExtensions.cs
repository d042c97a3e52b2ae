/*
 * Extension methods for a DevExpress grid lookup. The key, field, row, index and check calls all
 * forward to same-named extensions on the lookup's inner GridView, so their conversion, default
 * and range behaviour is that of those methods. AddColumns builds the lookup's columns from
 * parallel string lists of field names, captions, widths and formats. It can first add a selection
 * check column and a hidden column for the selection field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridLookup;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class ASPxGridLookupExtensions
    {
        public static T GetKey<T>(this ASPxGridLookup control, int visibleIndex)
        {
            return control.GridView.GetKey<T>(visibleIndex);
        }

        public static T GetKey<T>(this ASPxGridLookup control, int visibleIndex, T defaultValue)
        {
            return control.GridView.GetKey<T>(visibleIndex, defaultValue);
        }

        public static object GetKey(this ASPxGridLookup control, int visibleIndex)
        {
            return control.GridView.GetKey(visibleIndex);
        }

        public static IEnumerable<T> GetVisibleKeys<T>(this ASPxGridLookup control)
        {
            return control.GridView.GetVisibleKeys<T>();
        }

        public static IEnumerable<object> GetVisibleKeys(this ASPxGridLookup control)
        {
            return control.GridView.GetVisibleKeys();
        }

        public static IEnumerable<T> GetSelectedKeys<T>(this ASPxGridLookup control)
        {
            return control.GridView.GetSelectedKeys<T>();
        }

        public static IEnumerable<object> GetKeys(this ASPxGridLookup control)
        {
            return control.GridView.GetKeys();
        }

        public static int GetIndex(this ASPxGridLookup control, int visibleIndex)
        {
            return control.GridView.GetIndex(visibleIndex);
        }

        public static IEnumerable<int> GetSelectedIndex(this ASPxGridLookup control)
        {
            return control.GridView.GetSelectedIndex();
        }

        public static T GetField<T>(this ASPxGridLookup control, int visibleIndex, string fieldName)
        {
            return control.GridView.GetField<T>(visibleIndex, fieldName);
        }

        public static T GetField<T>(this ASPxGridLookup control, int visibleIndex, string fieldName, T defaultValue)
        {
            return control.GridView.GetField<T>(visibleIndex, fieldName, defaultValue);
        }

        public static object GetField(this ASPxGridLookup control, int visibleIndex, string fieldName)
        {
            return control.GridView.GetField(visibleIndex, fieldName);
        }

        public static T GetRow<T>(this ASPxGridLookup control, int visibleIndex) where T : class
        {
            return control.GridView.GetRow<T>(visibleIndex);
        }

        public static T GetRow<T>(this ASPxGridLookup control, int visibleIndex, T defaultValue) where T : class
        {
            return control.GridView.GetRow<T>(visibleIndex, defaultValue);
        }

        /// <summary>
        /// Checks or unchecks the row with this key by forwarding to CheckByKey.
        /// </summary>
        public static void Check(this ASPxGridLookup control, object key, bool isChecked)
        {
            control.GridView.CheckByKey(key, isChecked);
        }

        public static void CheckAll(this ASPxGridLookup control)
        {
            control.GridView.CheckAll();
        }

        public static void CheckAll<T>(this ASPxGridLookup control, params T[] keys)
        {
            control.GridView.CheckAll<T>(keys);
        }

        public static void UncheckAll(this ASPxGridLookup control)
        {
            control.GridView.UncheckAll();
        }

        public static void UncheckAll<T>(this ASPxGridLookup control, params T[] keys)
        {
            control.GridView.UncheckAll<T>(keys);
        }

        /// <summary>
        /// Same as the full overload with withSelection false, so no selection columns are added.
        /// </summary>
        public static void AddColumns(
            this ASPxGridLookup controle,
            string fieldNames,
            string captions,
            string widths,
            string formats)
        {
            controle.AddColumns(fieldNames, captions, widths, formats, false);
        }

        /// <summary>
        /// When withSelection is true, the check column and a hidden column are added;
        /// fieldSelectionName names the field bound to that hidden column.
        /// </summary>
        public static void AddColumns(
            this ASPxGridLookup controle,
            string fieldNames,
            string captions,
            string widths,
            string formats,
            bool withSelection,
            string fieldSelectionName = "")
        {
            // Selection columns are added first, so they come before the data columns.
            if (withSelection)
            {
                controle.AddSelectColumn(fieldSelectionName);
            }

            if (fieldNames.IsNotEmpty())
            {
                // The number of parsed field names sets how many columns are built. Captions,
                // widths and formats are read at the same index i, so each list pairs with
                // fieldNames by position. Example: with three field names, indexes 0 to 2 are read
                // from all four lists.
                var fields = ControlHelper.GetProperties(fieldNames);

                if (fields.Count() > 0)
                {
                    // fields.Count() is evaluated on every pass of the loop.
                    for (int i = 0; i < fields.Count(); i++)
                    {
                        string fieldName = ControlHelper.GetField(fieldNames, i);
                        string caption = ControlHelper.GetField(captions, i);
                        // Width comes back from ControlHelper.GetWidth as a Unit, ready to assign
                        // to the column.
                        Unit width = ControlHelper.GetWidth(widths, i);
                        string format = ControlHelper.GetField(formats, i);

                        AddTextColumn(
                            controle, fieldName, caption, width, format);
                    }
                }
            }
        }

        private static void AddTextColumn(
            ASPxGridLookup controle, string fieldName, string caption, Unit width, string format)
        {
            // Each data column is a text column with the given display format string, aligned to
            // the top of its cell.
            GridDataTextColumn column = new GridDataTextColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            column.Width = width;
            column.DisplayFormatString = format;
            column.CellStyle.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
            controle.Columns.Add(column);
        }

        public static void AddSelectColumn(this ASPxGridLookup controle, string fieldSelectionName = "")
        {
            // The check column comes first, followed by a hidden text column bound to
            // fieldSelectionName, which is part of the grid without being shown.
            controle.Columns.Add(new GridCommandSelectCheckColumn());

            controle.Columns.Add(
                new GridDataTextColumn()
                {
                    FieldName = fieldSelectionName,
                    Visible = false
                }
            );
        }
    }
}
