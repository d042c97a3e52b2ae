/*
 * Extension methods that set and read a DevExpress combo box's selection by value or by text, plus
 * one that inserts a default entry. Setters convert incoming values to the control's ValueType
 * before searching Items, and they clear the selection when nothing usable is given. Getters
 * prefer the selected item and fall back to the control's own Value or Text when no item is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class ASPxComboBoxExtensions
    {
        internal static void SetItemByValue(this ASPxComboBox control, object value)
        {
            // IsValueEmpty returns true for a usable value: one that is non-null and, when
            // ValueType is int, above zero. Example: an int combo given 0 clears the selection,
            // while given 7 it selects the item whose value is 7.
            bool isNotEmpty = control.IsValueEmpty(value);
            if (isNotEmpty)
            {
                value = value.ConvertToType(control.ValueType);
                control.SelectedItem = control.FindItemByValue(value);
                // Value is assigned as well, so the converted value is set even when no item
                // matches.
                control.Value = value;
            }
            else
            {
                control.SelectedIndex = -1;
            }
        }

        internal static void SetItemByText(this ASPxComboBox control, string text)
        {
            ListEditItem item = null;

            // For empty text, item stays null, so the selection is cleared while Text is still
            // assigned.
            if (text.IsNotEmpty())
            {
                item = control.FindItemByText(text);
            }

            control.SelectedItem = item;
            control.Text = text;
        }

        internal static bool IsValueEmpty(this ASPxComboBox control, object value)
        {
            return (
                    (control.ValueType != typeof(int) && value.IsNotNull()) ||
                    (control.ValueType == typeof(int) && value.IsNotNull() && value.ToInt() > 0)
                   );
        }

        public static T GetSelectedValue<T>(this ASPxComboBox control, string fieldName)
        {
            return GetSelectedValue(control, fieldName)
                   .ConvertTo<T>();
        }

        public static object GetSelectedValue(this ASPxComboBox control, string fieldName)
        {
            object value = null;

            if (control.SelectedItem.IsNotNull())
            {
                value = control.SelectedItem.GetValue(fieldName);
            }

            return value;
        }

        public static T GetSelectedValue<T>(this ASPxComboBox control)
        {
            return GetSelectedValue(control)
                   .ConvertTo<T>();
        }

        internal static object GetSelectedValue(this ASPxComboBox control)
        {
            object value = null;

            if (control.SelectedItem.IsNotNull())
            {
                value = control.SelectedItem.Value;
            }
            else
            {
                // With no selected item the control's own Value is returned, which may be null.
                value = control.Value;
            }

            return value;
        }

        internal static string GetSelectedText(this ASPxComboBox control)
        {
            string text = String.Empty;

            if (control.SelectedItem.IsNotNull())
            {
                text = control.SelectedItem.Text;
            }
            else
            {
                text = control.Text;
            }

            return text;
        }

        public static ListEditItem FindItemByValue(this ASPxComboBox control, object value)
        {
            value = value.ConvertToType(control.ValueType);
            return control.Items.FindByValue(value);
        }

        public static ListEditItem FindItemByText(this ASPxComboBox control, string text)
        {
            return control.Items.FindByTextWithTrim(text);
        }

        internal static void AddDefaultItem(this ASPxComboBox control, string defaultText)
        {
            if (defaultText.IsNotEmpty())
            {
                var item =
                    new ListEditItem()
                    {
                        Text = defaultText
                    };

                // Existing items are copied out, the new item is added, and the whole list is
                // re-sorted by Value. The default item has no Value, and the default comparer
                // orders null first, so with values 3 and 1 the result is default, 1, 3. The
                // original order of the other items is not kept.
                var items =
                    control.Items.ToList<ListEditItem>();

                items.Add(item);

                var results =
                    items
                    .OrderBy(x => x.Value)
                    .ToList();

                control.Items.Clear();
                control.Items.AddRange(results);
            }
        }
    }
}
