/*
 * Extends the DevExpress ASPxGridView with helpers to read row keys and field values, find
 * controls inside row cell, edit form and detail row templates, mark rows and add text columns.
 * Rows can be marked in two separate ways: through the grid's own Selection, matched by key, or
 * through an ASPxCheckBox with a given ID inside each row's cell template. Most overloads form a
 * chain: the shortest passes default(T) as the fallback, the next calls the untyped form and hands
 * its result to ConvertTo or CastAs. Key methods read the KeyFieldName column through GetField, so
 * KeyFieldName must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web.ASPxClasses;
using Pridemex.NewFramework;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Extensões para manipular a ASPxGridView
    /// </summary>
    public static class ASPxGridViewExtensions
    {
        #region Chave

        /// <summary>
        /// Delegates with default(T) as the fallback handed on to ConvertTo.
        /// </summary>
        public static T GetKey<T>(this ASPxGridView control, int visibleIndex)
        {
            return control.GetKey<T>(visibleIndex, default(T));
        }

        public static T GetKey<T>(this ASPxGridView control, int visibleIndex, T defaultValue)
        {
            // Reads the raw key object first, then converts it; defaultValue is only passed
            // through to ConvertTo.
            return control.GetKey(visibleIndex).ConvertTo<T>(defaultValue);
        }

        public static object GetKey(this ASPxGridView control, int visibleIndex)
        {
            // A key is just the value of the KeyFieldName column in that row, so a negative index
            // gives null through GetField's guard.
            return control.GetField(visibleIndex, control.KeyFieldName);
        }

        public static IEnumerable<T> GetVisibleKeys<T>(this ASPxGridView control)
        {
            // Converts every visible row's key, keeping display order.
            return control.GetVisibleKeys().ConvertAllTo<T>();
        }

        public static IEnumerable<object> GetVisibleKeys(this ASPxGridView control)
        {
            var keys = new List<object>();
            // Walks visible indexes 0 to VisibleRowCount - 1, so the list holds one entry per
            // visible row; with three rows, keys are read at 0, 1 and 2.
            for (int row = 0; row < control.VisibleRowCount; row++)
            {
                var key = control.GetKey(row);
                keys.Add(key);
            }

            return keys;
        }

        #endregion

        #region Chaves de Linhas Marcadas

        /// <summary>
        /// Works from the grid's Selection, not from a template checkbox; the overload taking
        /// checkName reads checkboxes instead.
        /// </summary>
        public static IEnumerable<T> GetSelectedKeys<T>(this ASPxGridView control)
        {
            return control.GetKeys().ConvertAllTo<T>();
        }

        public static IEnumerable<object> GetKeys(this ASPxGridView control)
        {
            // GetSelectedFieldValues gathers the KeyFieldName value of each selected row; the
            // explicit cast throws InvalidCastException if the returned object is not a
            // List<object>.
            return (List<object>)control.GetSelectedFieldValues(control.KeyFieldName);
        }

        #endregion

        #region Chaves por Check

        public static IEnumerable<T> GetSelectedKeys<T>(this ASPxGridView control, string checkName)
        {
            return control.GetKeys(checkName).ConvertAllTo<T>();
        }

        /// <summary>
        /// Here a row counts as selected when the ASPxCheckBox with ID checkName in its templates
        /// is checked; Selection is not consulted.
        /// </summary>
        public static IEnumerable<object> GetKeys(this ASPxGridView control, string checkName)
        {
            var keys = new List<object>();
            for (int row = 0; row < control.VisibleRowCount; row++)
            {
                // Looks the box up with the empty caption through FindControlInRow; rows where the
                // lookup gives null are skipped rather than failing.
                var check = control.FindControlInRow<ASPxCheckBox>(row, checkName);
                if (check.IsNotNull())
                {
                    // With five visible rows and boxes ticked at rows 1 and 3, the result holds
                    // the keys of rows 1 and 3, in that order.
                    if (check.Checked)
                    {
                        var key = control.GetKey(row);
                        keys.Add(key);
                    }
                }
            }

            return keys;
        }

        #endregion Chaves por Check

        #region Indices

        /// <summary>
        /// Returns the row position as an absolute one. Visible indexes already count from the
        /// first page, so visibleIndex 23 gives 23.
        /// </summary>
        public static int GetIndex(this ASPxGridView control, int visibleIndex)
        {
            return visibleIndex;
        }

        /// <summary>
        /// The returned indexes are absolute, via GetIndex. The selected rows of every page are
        /// scanned, as visible indexes count from the first page.
        /// </summary>
        public static IEnumerable<int> GetSelectedIndex(this ASPxGridView control)
        {
            var list = new List<int>();
            for (int row = 0; row < control.VisibleRowCount; row++)
            {
                // Each visible index is tested against the grid's Selection; the index list stays
                // in ascending order.
                if (control.Selection.IsRowSelected(row))
                {
                    var index = control.GetIndex(row);
                    list.Add(index);
                }
            }

            return list;
        }

        /// <summary>
        /// Same scan as GetKeys(checkName), but it collects row positions instead of key values.
        /// </summary>
        public static IEnumerable<int> GetSelectedIndex(this ASPxGridView control, string checkName)
        {
            var indexes = new List<int>();
            for (int row = 0; row < control.VisibleRowCount; row++)
            {
                var check = control.FindControlInRow<ASPxCheckBox>(row, checkName);
                if (check.IsNotNull())
                {
                    if (check.Checked)
                    {
                        var index = control.GetIndex(row);
                        indexes.Add(index);
                    }
                }
            }

            return indexes;
        }

        #endregion

        #region Campos

        /// <summary>
        /// Field reads follow the same chain as the key reads: default(T) fallback, raw value, then
        /// ConvertTo.
        /// </summary>
        public static T GetField<T>(this ASPxGridView control, int visibleIndex, string fieldName)
        {
            return control.GetField<T>(visibleIndex, fieldName, default(T));
        }

        public static T GetField<T>(this ASPxGridView control, int visibleIndex, string fieldName, T defaultValue)
        {
            return control.GetField(visibleIndex, fieldName).ConvertTo<T>(defaultValue);
        }

        public static object GetField(this ASPxGridView control, int visibleIndex, string fieldName)
        {
            // A negative index returns null without reaching GetRowValues, so passing -1 yields
            // null, or the default after conversion.
            return visibleIndex < 0 ? null : control.GetRowValues(visibleIndex, fieldName);
        }

        #endregion

        #region Linha

        /// <summary>
        /// GetRow gives the data object bound to that visible row; it is passed to CastAs with
        /// defaultValue.
        /// </summary>
        public static T GetRow<T>(this ASPxGridView control, int visibleIndex) where T : class
        {
            return control.GetRow<T>(visibleIndex, default(T));
        }

        public static T GetRow<T>(this ASPxGridView control, int visibleIndex, T defaultValue) where T : class
        {
            return control.GetRow(visibleIndex).CastAs<T>(defaultValue);
        }

        #endregion

        #region Check Nao-Genericas

        /// <summary>
        /// The key is matched against the KeyFieldName values, so this marks the grid's own
        /// selection, not any template checkbox.
        /// </summary>
        public static void CheckByKey(this ASPxGridView control, object key, bool isChecked)
        {
            if (isChecked)
            {
                control.Selection.SelectRowByKey(key);
            }
            else
            {
                control.Selection.UnselectRowByKey(key);
            }
        }

        /// <summary>
        /// Checkbox variant: finds the box with ID checkName in the row holding that key and sets
        /// it; when the lookup gives null nothing changes.
        /// </summary>
        public static void CheckByKey(this ASPxGridView control, string checkName, object key, bool isChecked)
        {
            var check = control.FindControlInRowByKey<ASPxCheckBox>(key, checkName);
            if (check.IsNotNull())
            {
                check.Checked = isChecked;
            }
        }

        /// <summary>
        /// Acts on a rendered TableRow rather than the grid, searching its child controls by ID
        /// through FindControlRecursive.
        /// </summary>
        public static void CheckRow(this TableRow control, string checkName, bool isChecked)
        {
            var check = control.FindControlRecursive<ASPxCheckBox>(checkName);
            if (check.IsNotNull())
            {
                check.Checked = isChecked;
            }
        }
        #endregion

        #region Check Generics
        /// <summary>
        /// Selection-based bulk mark; the overloads with checkName change template checkboxes
        /// instead.
        /// </summary>
        public static void CheckAll(this ASPxGridView control)
        {
            control.Selection.SelectAll();
        }

        /// <summary>
        /// Selects each given key in turn; an empty array leaves the selection unchanged.
        /// </summary>
        public static void CheckAll<T>(this ASPxGridView control, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.Selection.SelectRowByKey(key);
            }
        }

        public static void CheckAll(this ASPxGridView control, IEnumerable keys)
        {
            foreach (object key in keys)
            {
                control.Selection.SelectRowByKey(key);
            }
        }

        /// <summary>
        /// Only visible rows are touched: with visible keys 10, 20 and 30 it calls
        /// CheckByKey(checkName, 10, true), then 20, then 30.
        /// </summary>
        public static void CheckAll(this ASPxGridView control, string checkName)
        {
            var keys = control.GetVisibleKeys();
            // ToArray gives object[], which binds to CheckAll<T> with T inferred as object.
            control.CheckAll(checkName, keys.ToArray());
        }

        public static void CheckAll<T>(this ASPxGridView control, string checkName, params T[] keys)
        {
            foreach (T key in keys)
            {
                // Each key is located again by CheckByKey, so a key whose row has no box is passed
                // over.
                control.CheckByKey(checkName, key, true);
            }
        }

        #endregion

        #region Uncheck Generics
        /// <summary>
        /// Counterpart of CheckAll(): clears the grid's Selection, not template checkboxes.
        /// </summary>
        public static void UncheckAll(this ASPxGridView control)
        {
            control.Selection.UnselectAll();
        }

        public static void UncheckAll<T>(this ASPxGridView control, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.Selection.UnselectRowByKey(key);
            }
        }

        /// <summary>
        /// Gathers every visible key and unticks each row's checkbox by key, mirroring
        /// CheckAll(checkName).
        /// </summary>
        public static void UncheckAll(this ASPxGridView control, string checkName)
        {
            var keys = control.GetVisibleKeys();
            control.UncheckAll(checkName, keys.ToArray());
        }

        public static void UncheckAll<T>(this ASPxGridView control, string checkName, params T[] keys)
        {
            foreach (T key in keys)
            {
                // Reuses CheckByKey with false, so missing rows or boxes are ignored the same way.
                control.CheckByKey(checkName, key, false);
            }
        }
        #endregion

        #region Controles Dentro de Grid

        public static T GetValueControl<T>(this ASPxGridView control, int rowIndex, string controlID)
        {
            // This overload calls ConvertTo with no fallback argument.
            return control.GetValueControl(rowIndex, controlID).ConvertTo<T>();
        }

        public static T GetValueControl<T>(this ASPxGridView control, int rowIndex, string controlID, T defaultValue)
        {
            return control.GetValueControl(rowIndex, controlID).ConvertTo<T>(defaultValue);
        }

        /// <summary>
        /// Reads Value from any DevExpress editor derived from ASPxEditBase found in the row's
        /// templates; returns null when none is found.
        /// </summary>
        public static object GetValueControl(this ASPxGridView control, int rowIndex, string controlID)
        {
            object value = null;

            // Searched with the empty caption, as the shorter FindControlInRow overloads do.
            var control_Editbase = control.FindControlInRow<ASPxEditBase>(rowIndex, controlID);
            if (control_Editbase.IsNotNull())
            {
                value = control_Editbase.Value;
            }

            return value;
        }

        #endregion

        #region Grid - Células

        public static T FindControlInRow<T>(this ASPxGridView control, int visibleIndex, string controlId) where T : class
        {
            return control.FindControlInRow<T>(visibleIndex, controlId, default(T));
        }

        public static T FindControlInRow<T>(this ASPxGridView control, int visibleIndex, string controlId, T defaultValue) where T : class
        {
            // The empty caption is passed on and used as the caption to match when choosing a
            // column.
            return control.FindControlInRow<T>(visibleIndex, "", controlId, defaultValue);
        }

        public static T FindControlInRow<T>(this ASPxGridView control, int visibleIndex, string captionName, string controlId) where T : class
        {
            return control.FindControlInRow<T>(visibleIndex, captionName, controlId, default(T));
        }

        public static T FindControlInRow<T>(this ASPxGridView control, int visibleIndex, string captionName, string controlId, T defaultValue) where T : class
        {
            // Picks the first visible column whose Caption equals captionName exactly; when
            // several share a caption, only the first is searched.
            var col = control.VisibleColumns.FirstOrDefault(x => ((GridViewColumn)x).Caption == captionName).CastAs<GridViewDataColumn>();

            // The found control goes through CastAs, which is given defaultValue for the result.
            return control.FindRowCellTemplateControl(visibleIndex, col, controlId).CastAs<T>(defaultValue);
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView control, object rowKey, string controlId) where T : class
        {
            return control.FindControlInRowByKey<T>(rowKey, controlId, default(T));
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView control, object rowKey, string controlId, T defaultValue) where T : class
        {
            // Key-based twin of FindControlInRow, again passing the empty caption.
            return control.FindControlInRowByKey<T>(rowKey, "", controlId, defaultValue);
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView control, object rowKey, string captionName, string controlId) where T : class
        {
            return control.FindControlInRowByKey<T>(rowKey, captionName, controlId, default(T));
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView control, object rowKey, string captionName, string controlId, T defaultValue) where T : class
        {
            // Column choice matches the index-based version: first visible column with that exact
            // caption.
            var col = control.VisibleColumns.FirstOrDefault(x => ((GridViewColumn)x).Caption == captionName).CastAs<GridViewDataColumn>();

            // Finds the row by its key value rather than its visible index, then casts the control
            // as above.
            return control.FindRowCellTemplateControlByKey(rowKey, col, controlId).CastAs<T>(defaultValue);
        }

        #endregion

        #region Grid - Edit Form

        public static T FindControlInEditForm<T>(this ASPxGridView control, string controlId) where T : class
        {
            return control.FindControlInEditForm<T>(controlId, default(T));
        }

        public static T FindControlInEditForm<T>(this ASPxGridView control, string controlId, T defaultValue) where T:class
        {
            // Searches the grid's edit form template instead of row cells, with the result passed
            // to CastAs.
            return control.FindEditFormTemplateControl(controlId).CastAs<T>(defaultValue);
        }

        #endregion

        #region Detail Row

        public static T FindControlInDetailRow<T>(this ASPxGridView control, int visibleIndex, string controlId) where T : class
        {
            return control.FindControlInDetailRow<T>(visibleIndex, controlId, default(T));
        }

        public static T FindControlInDetailRow<T>(this ASPxGridView control, int visibleIndex, string controlId, T defaultValue) where T : class
        {
            // Searches the detail row template of the given visible index.
            return control.FindDetailRowTemplateControl(visibleIndex, controlId).CastAs<T>(defaultValue);
        }

        #endregion

        #region Add Columns

        /// <summary>
        /// Adds only data columns; the overload with withSelection can put a selection column
        /// first.
        /// </summary>
        public static void AddColumns(this ASPxGridView controle, string fieldNames, string captions, string widths, string formats, string maxLengths)
        {
            controle.AddColumns(fieldNames, captions, widths, formats, maxLengths, false);
        }

        /// <summary>
        /// The five strings are parallel: entry i of each one describes column i.
        /// </summary>
        public static void AddColumns(this ASPxGridView controle, string fieldNames, string captions, string widths, string formats, string maxLengths, bool withSelection)
        {
            if (withSelection)
            {
                // Adding the select column before the loop places it ahead of every data column in
                // Columns.
                controle.AddSelectColumn();
            }

            // With an empty fieldNames no text column is added, though a selection column may
            // already have been.
            if (fieldNames.IsNotEmpty())
            {
                // The count of entries parsed by GetProperties drives the loop; the other strings
                // are read at the same positions.
                var listFields = fieldNames.GetProperties();
                if (listFields.Count() > 0)
                {
                    for (int i = 0; i < listFields.Count(); i++)
                    {
                        var fieldName = fieldNames.GetField(i);
                        var caption = captions.GetField(i);
                        // Width is read through GetWidth and comes back as a Unit, unlike the
                        // other entries.
                        var width = widths.GetWidth(i);
                        var format = formats.GetField(i);
                        // The max length entry goes through AsInt before use.
                        int maxLength = maxLengths.GetField(i).AsInt();

                        controle.AddTextColumn(fieldName, caption, width, format, maxLength);
                    }
                }
            }
        }

        #region Add

        /// <summary>
        /// Builds one text column from already-split values and appends it after any existing
        /// columns.
        /// </summary>
        private static void AddTextColumn(this ASPxGridView controle, string fieldName, string caption, Unit width, string format, int maxLength)
        {
            var textColumn = new GridDataTextColumn();
                        textColumn.Caption = caption;
                        textColumn.FieldName = fieldName;
                        textColumn.Width = width;
                        textColumn.DisplayFormatString = format;
                        // Cells are aligned to the top, so rows with taller content keep text at
                        // the top.
                        textColumn.CellStyle.VerticalAlign = VerticalAlign.Top;
                        textColumn.MaxLength = maxLength;
                        controle.Columns.Add(textColumn);
        }

        public static void AddSelectColumn(this ASPxGridView controle)
        {
            // Appends the selection column at the end of Columns; AddColumns calls it first so it
            // leads.
            var comandoColumn = new GridCommandSelectCheckColumn();
            controle.Columns.Add(comandoColumn);
        }

        #endregion

        #endregion
    }
}
