/*
 * Extension methods that search and walk an ASP.NET control tree, set HTML attributes, and resolve
 * the current page. The searches reach to different depths. FindControlOfType and
 * GetControlsByType look only at direct children. The recursive searches cover each child's whole
 * subtree before moving to its next sibling. FindParent climbs the Parent chain instead.
 * AddAttributes takes "name=value" strings and leaves the splitting to ControlHelper.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Pridemex.NewFramework.Web
{
    public static class ControlExtensions 
    {
        #region Find
        /// <summary>
        /// Instance-method lookup makes this call the framework's Control.FindControl, so
        /// naming-container rules apply; the as-cast gives null when the match is of another type.
        /// </summary>
        public static T FindControl<T>(this Control control, String id) where T : Control
        {
            return (control.FindControl(id)) as T;
        }
        /// <summary>
        /// Pre-order depth-first search: each child is tested, then its subtree is searched before
        /// the next sibling, so the first match in tree order wins; default(T), null under the
        /// class constraint, means nothing matched.
        /// </summary>
        public static T FindControl<T>(this Control control, Func<T, Boolean> comparison) where T : class
        {
            T value;
            foreach (Control item in control.Controls)
            {
                value = item as T;
                if (value.IsNotNull() && comparison.Invoke(value)) return value;
                value = item.FindControl(comparison);
                if (value.IsNotNull()) return value;
            }
            return default(T);
        }
        public static T FindControlRecursive<T>(this Control control, String id) where T : Control
        {
            return (control.FindControlRecursive(id)) as T;
        }
        /// <summary>
        /// Compares IDs ignoring case and walks Controls directly, so it crosses naming containers;
        /// a control without an ID is skipped but its children are still searched.
        /// </summary>
        public static Control FindControlRecursive(this Control control, String id)
        {
            foreach (Control item in control.Controls)
            {
                if (item.ID.IsNotNull() && String.Equals(item.ID, id, StringComparison.InvariantCultureIgnoreCase)) return item;
                var value = FindControlRecursive(item, id);
                if (value.IsNotNull()) return value;
            }
            return null;
        }
        public static T FindControlOfType<T>(this Control control) where T : Control
        {
            foreach (Control item in control.Controls)
            {
                var value = item as T;
                if (null != value)
                {
                    return value;
                }
            }
            return null;
        }
        public static T FindControlOfTypeRecursive<T>(this Control control) where T : Control
        {
            foreach (Control item in control.Controls)
            {
                var value = item as T;
                if (null != value)
                {
                    return value;
                }
                var derived = FindControlOfTypeRecursive<T>(item);
                if (derived.IsNotNull())
                {
                    return derived;
                }
            }
            return null;
        }
        /// <summary>
        /// Starts at the parent, so the control itself is never returned; the nearest ancestor of
        /// type T wins, and reaching the root gives null.
        /// </summary>
        public static T FindParent<T>(this Control self) where T : Control
        {
            if (self.Parent.IsNull()) return null;
            else if (self.Parent is T) return self.Parent as T;
            else return FindParent<T>(self.Parent);
        }
        /// <summary>
        /// Returns a new list of the direct children that cast to T, in collection order; deeper
        /// descendants are not included.
        /// </summary>
        public static IEnumerable<T> GetControlsByType<T>(this Control control) where T : Control
        {
            var list = new List<T>();
            if (control.Controls.HasItems())
            {
                foreach (var item in control.Controls)
                {
                    var sameControl = item.CastAs<T>();
                    if (sameControl.IsNotNull())
                    {
                        list.Add(sameControl);
                    }
                }
            }
            return list;
        }
        #endregion

        #region Loop
        /// <summary>
        /// Visits each control before its children, so a panel holding a label and then a button
        /// gives panel, label, button; a null collection does nothing.
        /// </summary>
        public static void ForEachControl(this ControlCollection controlCollection, Action<Control> action)
        {
            if (controlCollection.IsNull()) return;
            foreach (Control item in controlCollection)
            {
                action.Invoke(item);
                if (item.HasControls())
                {
                    item.Controls.ForEachControl(action);
                }
            }
        }
        #endregion

        #region Attributes

        public static void AddAttribute(this HtmlControl control, String name, String value)
        {
            control.Attributes[name] = value;
        }

        /// <summary>
        /// Each entry is split into a name and a value, e.g. "class=grid" sets class to grid; the
        /// indexer overwrites, so a repeated name keeps its last value.
        /// </summary>
        public static void AddAttributes(this HtmlControl control, params String[] attributes)
        {
            if (attributes.IsNotNull() && attributes.Length != 0)
            {
                foreach (var attribute in attributes)
                {
                    var name = ControlHelper.GetNameAttribute(attribute);
                    var value = ControlHelper.GetValueAttribute(attribute);
                    control.AddAttribute(name, value);
                }
            }
        }

        public static void AddAttribute(this WebControl control, String name, String value)
        {
            control.Attributes[name] = value;
        }

        public static void AddAttributes(this WebControl control, params String[] attributes)
        {
            if (attributes.IsNotNull() && attributes.Length != 0)
            {
                foreach (var attribute in attributes)
                {
                    var name = ControlHelper.GetNameAttribute(attribute);
                    var value = ControlHelper.GetValueAttribute(attribute);
                    control.AddAttribute(name, value);
                }
            }
        }

        #endregion

        #region Base Page

        /// <summary>
        /// HttpHelper casts the current request handler to Page, with this control's Page passed as
        /// the fallback.
        /// </summary>
        public static Page GetCurrentPage(this Control control)
        {
            return HttpHelper.GetCurrentPage(control.Page);
        }

        #endregion
    }
}
