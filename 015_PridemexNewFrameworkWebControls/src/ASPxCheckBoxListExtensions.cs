/*
 * Extension methods that read and set which items of a DevExpress check box list are checked.
 * Reading walks the Items collection and yields each selected item's Value, and the generic
 * overload converts that sequence with ConvertAllTo. The value-based CheckAll and Uncheck pass the
 * given values, after ToParams, to SelectItemByValue with true or false.
 */
using System.Collections.Generic;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class ASPxCheckBoxListExtensions
    {
        public static IEnumerable<T> GetSelectedValues<T>(this ASPxCheckBoxList control)
        {
            return GetSelectedValues(control)
                   .ConvertAllTo<T>();
        }

        public static IEnumerable<object> GetSelectedValues(this ASPxCheckBoxList control)
        {
            // Runs lazily, only when the result is enumerated, so it reads the selection as it
            // stands at that moment.
            foreach (ListEditItem item in control.Items)
            {
                if (item.Selected)
                {
                    yield return item.Value;
                }
            }
        }

        public static void CheckAll(this ASPxCheckBoxList control)
        {
            control.SelectAll();
        }

        public static void CheckAll<T>(this ASPxCheckBoxList control, params T[] values)
        {
            control.SelectItemByValue(values.ToParams(), true);
        }

        public static void UncheckAll(this ASPxCheckBoxList control)
        {
            control.UnselectAll();
        }

        public static void Uncheck<T>(this ASPxCheckBoxList control, params T[] values)
        {
            control.SelectItemByValue(values.ToParams(), false);
        }
    }
}
