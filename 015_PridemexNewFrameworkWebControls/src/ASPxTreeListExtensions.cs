/*
 * Extension methods that let pages drive an ASPxTreeList by node key. They read the selected keys
 * back as typed values, select or clear nodes or checkboxes held in node templates, find controls
 * placed in data-cell, edit-cell and edit-form templates, and append text columns built from
 * parallel field, caption, width and format strings. Every Check and Uncheck overload routes
 * through one of the two CheckByKey methods. The template lookups pick a column by caption among
 * the visible columns and pass the found control through CastAs with a caller-supplied default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxCallback;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using Pridemex.NewFramework;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class ASPxTreeListExtensions
    {
        /// <summary>
        /// Converts each selected node's string key to T with ConvertHelper and keeps only values
        /// that pass IsNotEmpty. The list follows the order that GetSelectedNodes returns, and it
        /// is empty when no node is selected.
        /// </summary>
        public static IEnumerable<T> GetSelectedKeys<T>(this ASPxTreeList control)
        {
            List<T> result = new List<T>();
            
            List<TreeListNode> lNodes = control.GetSelectedNodes();

            T Key;
            foreach (string key in lNodes.Select(x => x.Key))
            {
                Key = ConvertHelper.ConvertTo<T>(key);
                if (Key.IsNotEmpty())
                {
                    result.Add(Key);
                }
            }

            return result;
        }

        public static void CheckByKey(this ASPxTreeList control, object key, bool isChecked)
        {
            // Node keys are matched by their string form, so the int 5 and the string "5" find the
            // same node.
            string controlID = key.AsString();
            TreeListNode node = control.FindNodeByKeyValue(controlID);
            // An unknown key is silently ignored. This overload changes node selection, not a
            // checkbox.
            if (node.IsNotNull())
            {
                node.Selected = isChecked;
            }
        }

        /// <summary>
        /// Targets a checkbox with ID checkName inside the data-cell template of the keyed node,
        /// looked up with an empty caption; a missing checkbox is ignored.
        /// </summary>
        public static void CheckByKey(this ASPxTreeList control, string checkName, object key, bool isChecked)
        {
            ASPxCheckBox check = control.FindControlInNodeByKey<ASPxCheckBox>(key, checkName);
            if (check.IsNotNull())
            {
                check.Checked = isChecked;
            }
        }

        /// <summary>
        /// Passing no keys does nothing; each key is selected on its own, so unknown keys are
        /// skipped.
        /// </summary>
        public static void CheckAll<T>(this ASPxTreeList control, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.CheckByKey(key, isChecked: true);
            }
        }

        public static void CheckAll<T>(this ASPxTreeList control)
        {
            control.SelectAll();
        }

        /// <summary>
        /// Non-generic overload for untyped sequences such as an ArrayList of ids; each element
        /// still goes through CheckByKey's string conversion.
        /// </summary>
        public static void CheckAll(this ASPxTreeList control, System.Collections.IEnumerable keys)
        {
            foreach (object key in keys)
            {
                control.CheckByKey(key, isChecked: true);
            }
        }

        /// <summary>
        /// Sets the named template checkbox of each keyed node instead of the node's own selection.
        /// </summary>
        public static void CheckAll<T>(this ASPxTreeList control, string checkName, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.CheckByKey(checkName, key, isChecked: true);
            }
        }

        public static void UncheckAll(this ASPxTreeList control)
        {
            control.UnselectAll();
        }

        /// <summary>
        /// Clears selection only for the listed keys, while the parameterless UncheckAll clears
        /// every node.
        /// </summary>
        public static void UncheckAll<T>(this ASPxTreeList control, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.CheckByKey(key, isChecked: false);
            }
        }

        public static void UncheckAll<T>(this ASPxTreeList control, string checkName, params T[] keys)
        {
            foreach (T key in keys)
            {
                control.CheckByKey(checkName, key, isChecked: false);
            }
        }

        #region GetValueControl
        /// <summary>
        /// Reads the raw editor value from the edit-cell template and converts it to T with
        /// ConvertTo.
        /// </summary>
        public static T GetValueControl<T>(this ASPxTreeList control, string controlID)
        {
            return control.GetValueControl(controlID).ConvertTo<T>();
        }

        /// <summary>
        /// Same as above, but defaultValue is handed to ConvertTo.
        /// </summary>
        public static T GetValueControl<T>(this ASPxTreeList control, string controlID, T defaultValue)
        {
            return control.GetValueControl(controlID).ConvertTo(defaultValue);
        }

        /// <summary>
        /// Returns null when no control with that ID is found, or when the control is not an
        /// ASPxEditBase.
        /// </summary>
        public static object GetValueControl(this ASPxTreeList control, string controlID)
        {
            object result = null;

            ASPxEditBase edit = control.FindControlInNode<ASPxEditBase>(controlID);
            if (edit.IsNotNull())
            {
                result = edit.Value;
            }

            return result;
        }

        public static T FindControlInNode<T>(this ASPxTreeList control, string controlId) where T : class
        {
            // Shorter overloads fill in an empty caption and default(T), so they resolve the
            // column whose caption is "".
            return control.FindControlInNode<T>(controlId, defaultValue: default(T));
        }

        public static T FindControlInNode<T>(this ASPxTreeList control, string controlId, T defaultValue) where T : class
        {
            return control.FindControlInNode<T>(captionName: "", controlId: controlId, defaultValue: defaultValue);
        }

        public static T FindControlInNode<T>(this ASPxTreeList control, string captionName, string controlId) where T : class
        {
            return control.FindControlInNode<T>(captionName, controlId, defaultValue: default(T));
        }

        public static T FindControlInNode<T>(this ASPxTreeList control, string captionName, string controlId, T defaultValue) where T : class
        {
            // column is null when no visible column has that caption or when the match is not a
            // TreeListDataColumn; that null is passed on to the lookup.
            TreeListDataColumn column = control.VisibleColumns.FirstOrDefault(x => x.Caption == captionName).CastAs<TreeListDataColumn>();
            Control foundControl = control.FindEditCellTemplateControl(column, controlId);

            return foundControl.CastAs<T>(defaultValue);
        }

        public static T FindControlInNodeByKey<T>(this ASPxTreeList control, object nodeKey, string controlId) where T : class
        {
            return control.FindControlInNodeByKey<T>(nodeKey, controlId, defaultValue: default(T));
        }

        public static T FindControlInNodeByKey<T>(this ASPxTreeList control, object nodeKey, string controlId, T defaultValue) where T : class
        {
            return control.FindControlInNodeByKey<T>(nodeKey, captionName: "", controlId: controlId, defaultValue: defaultValue);
        }

        public static T FindControlInNodeByKey<T>(this ASPxTreeList control, object nodeKey, string captionName, string controlId) where T : class
        {
            return control.FindControlInNodeByKey<T>(nodeKey, captionName, controlId, defaultValue: default(T));
        }

        public static T FindControlInNodeByKey<T>(this ASPxTreeList control, object nodeKey, string captionName, string controlId, T defaultValue) where T : class
        {
            TreeListDataColumn column = control.VisibleColumns.FirstOrDefault(x => x.Caption == captionName).CastAs<TreeListDataColumn>();

            // Unlike FindControlInNode, this searches the data-cell template of the node whose key
            // matches nodeKey's string form, not the edit cell.
            Control foundControl = control.FindDataCellTemplateControl(nodeKey.AsString(), column, controlId); 
            return foundControl.CastAs<T>(defaultValue);
        }
        #endregion

        #region Controls in columns

        public static T FindControlInEditForm<T>(this ASPxTreeList control, string controlId) where T : class
        {
            return control.FindControlInEditForm<T>(controlId, defaultValue: default(T));
        }

        public static T FindControlInEditForm<T>(this ASPxTreeList control, string controlId, T defaultValue) where T : class
        {
            // Searches the tree list's edit-form template rather than a column template.
            Control foundControl = control.FindEditFormTemplateControl(controlId);
            return foundControl.CastAs<T>(defaultValue);
        }

        public static void AddColumns(this ASPxTreeList controle, string fieldNames, string parentKeys, string captions, string widths, string formats)
        {
            // Forwards to the five-argument overload with withSelection set to false.
            controle.AddColumns(fieldNames, captions, widths, formats, false);
        }

        public static void AddColumns(this ASPxTreeList controle, string fieldNames, string captions, string widths, string formats, bool withSelection)
        {
            if (fieldNames.IsNotEmpty())
            {
                // The number of entries GetProperties yields from fieldNames sets the column
                // count. Index i then picks the i-th caption, width and format, so three field
                // names produce three columns in that order.
                IEnumerable<string> Props = ControlHelper.GetProperties(fieldNames);
                if (Props.Count() > 0)
                {
                    for (int i = 0; i < Props.Count(); i++)
                    {
                        // Extrai os elementos das strings.
                        string fieldName = ControlHelper.GetField(fieldNames, i); // campo
                        string caption = ControlHelper.GetField(captions, i); // legenda
                        Unit width = ControlHelper.GetWidth(widths, i); // width
                        string format = ControlHelper.GetField(formats, i); // como deve ser mostrado

                        AddTextColumn(controle, fieldName, caption, width, format);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a text column with top-aligned cells after any existing columns.
        /// </summary>
        private static void AddTextColumn(ASPxTreeList controle, string fieldName, string caption, Unit width, string format)
        {
            TreeDataTextColumn c = new TreeDataTextColumn();
            c.Caption = caption;
            c.FieldName = fieldName;
            c.Width = width;
            c.DisplayFormatString = format;
            c.CellStyle.VerticalAlign = VerticalAlign.Top;
            controle.Columns.Add(c);
        }

        #endregion
    }
}
