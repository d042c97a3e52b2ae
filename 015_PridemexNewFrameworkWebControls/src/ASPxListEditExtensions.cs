/*
 * Helpers for ASPxListEdit controls that select items by value or text, report the selected value,
 * text or a field, and mark several items. Values are converted to the control's ValueType before
 * lookup, so FindItemByValue can match them. When nothing is selected, GetSelectedValue falls back
 * to the control's Value.
 */
using System;
using DevExpress.Web.ASPxEditors;
using Pridemex.NewFramework;
#pragma warning disable 0618
namespace Pridemex.NewFramework.Web.Controls
{
    public static class ASPxListEditExtensions
    {
        #region Internas

        /// <summary>
        /// When IsValueEmpty returns true, the value is converted to ValueType and then used both
        /// to pick the matching item and as Value. Otherwise the selection is cleared with
        /// SelectedIndex -1.
        /// </summary>
        internal static void SetItemByValue(this ASPxListEdit control, object value)
        {
            var isValueEmpty = control.IsValueEmpty(value);
            if (isValueEmpty)
            {
                value = value.ConvertToType(control.ValueType);

                control.SelectedItem = control.FindItemByValue(value);

                control.Value = value;
            }
            else
            {
                control.SelectedIndex = -1;
            }
        }

        internal static void SetItemByText(this ASPxListEdit control, string text)
        {
            ListEditItem item = null;
            // Empty text leaves item null, so SelectedItem is set to null and the selection is
            // cleared.
            if (text.IsNotEmpty())
            {
                item = control.FindItemByText(text);
            }

            control.SelectedItem = item;
        }

        /// <summary>
        /// Returns true for any non-null value, except with an int ValueType, where the value must
        /// also be above zero. For example, 0 gives false, 5 gives true, and a non-null string
        /// gives true for a string ValueType.
        /// </summary>
        internal static bool IsValueEmpty(this ASPxListEdit control, object value)
        {
            return (control.ValueType != typeof(int) && value.IsNotNull())
                || (control.ValueType == typeof(int) && value.IsNotNull() && value.ToInt() > 0);
        }

        /// <summary>
        /// Each value is converted to ValueType before lookup. Values with no matching item are
        /// skipped, and the other items keep their Selected state.
        /// </summary>
        internal static void SelectItemByValue(this ASPxListEdit control, object[] values, bool isSelected)
        {
            if (values.HasItems())
            {
                foreach (var value in values)
                {
                    var val = value.ConvertToType(control.ValueType);

                    var item = control.FindItemByValue(val);
                    if (item.IsNotNull())
                    {
                        item.Selected = isSelected;
                    }
                }
            }
        }

        #endregion

        #region Publicas

        public static T GetSelectedValue<T>(this ASPxListEdit control, string fieldName)
        {
            return control.GetSelectedValue(fieldName).ConvertTo<T>();
        }

        public static object GetSelectedValue(this ASPxListEdit control, string fieldName)
        {
            object value = null;
            if (control.SelectedItem.IsNotNull())
            {
                // Reads the named field from the selected item's data. The result is null when
                // nothing is selected.
                value = control.SelectedItem.GetValue(fieldName);
            }

            return value;
        }

        public static T GetSelectedValue<T>(this ASPxListEdit control)
        {
            return control.GetSelectedValue().ConvertTo<T>();
        }

        internal static object GetSelectedValue(this ASPxListEdit control)
        {
            object value = null;
            if (control.SelectedItem.IsNotNull())
            {
                value = control.SelectedItem.Value;
            }
            else
            {
                // With no selected item, the control's own Value is returned instead.
                value = control.Value;
            }

            return value;
        }

        internal static string GetSelectedText(this ASPxListEdit control)
        {
            var text = string.Empty;
            if (control.SelectedItem.IsNotNull())
            {
                text = control.SelectedItem.Text;
            }

            return text;
        }

        public static ListEditItem FindItemByValue(this ASPxListEdit control, object value)
        {
            return control.Items.FindByValue(value);
        }

        public static ListEditItem FindItemByText(this ASPxListEdit control, string text)
        {
            // Finds the item with FindByTextWithTrim.
            return control.Items.FindByTextWithTrim(text);
        }

        #endregion
    }
}
#pragma warning restore 0618
