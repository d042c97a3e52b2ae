/*
 * Extension methods for finding controls: by ID or by type inside a control tree, the nearest
 * ancestor of a type, and a template control in a DevExpress grid row under a column chosen by
 * caption. Each search returns the first match in child order, or null when nothing is found.
 */
using DevExpress.Web.ASPxGridView;
using System.Linq;
using System.Web.UI;

namespace Pridemex.Framework.Controls
{
    public static class ControlExt
    {
        /// <summary>
        /// Tries FindControl on the control itself first, then searches each child the same way,
        /// depth first, so the first hit in child order wins.
        /// </summary>
        public static Control FindControlRecursive(this Control self, string id)
        {
            var control = self.FindControl(id);
            if (control == null)
            {
                foreach (Control c in self.Controls)
                {
                    var ctl = c.FindControlRecursive(id);
                    if (ctl != null)
                        return ctl;
                }
            }
            return control;
        }

        /// <summary>
        /// Finds the control by ID exactly like the non-generic version, then casts it with as, so
        /// a first match of another type gives null instead of continuing the search.
        /// </summary>
        public static T FindControlRecursive<T>(this Control self, string id) where T : Control
        {
            var control = self.FindControl(id);
            if (control == null)
            {
                foreach (Control c in self.Controls)
                {
                    var ctl = c.FindControlRecursive(id);
                    if (ctl != null)
                        return ctl as T;
                }
            }
            return control as T;
        }

        public static T FindControlOfType<T>(this Control self) where T : Control
        {
            foreach (Control c in self.Controls)
            {
                if (c is T)
                    return c as T;
            }
            return default(T);
        }

        /// <summary>
        /// Looks only two levels down: the direct children first, then each child's own children;
        /// deeper descendants are not examined.
        /// </summary>
        public static T FindControlOfTypeRecursive<T>(this Control self) where T : Control
        {
            var control = (Control)self.FindControlOfType<T>();
            if (control == null)
            {
                foreach (Control c in self.Controls)
                {
                    var ctl = c.FindControlOfType<T>();
                    if (ctl != null)
                        return ctl as T;
                }
            }
            return control as T;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest ancestor that is a T, or null once the
        /// root is passed.
        /// </summary>
        public static T FindParentOfType<T>(this Control self) where T : Control
        {
            if (self.Parent == null) return null;

            if (self.Parent is T)
                return self.Parent as T;

            return self.Parent.FindParentOfType<T>();
        }
    }

    public static class ASPxGridViewExt
    {
        public static T FindControlInRow<T>(this ASPxGridView grid, int visibleIndex, string controlName) where T : class
        {
            // Passes "" as the caption, so the column used is the first visible one whose Caption
            // equals "".
            return grid.FindControlInRow<T>(visibleIndex, "", controlName);
        }

        public static T FindControlInRow<T>(this ASPxGridView grid, int visibleIndex, string captionName, string controlName) where T : class
        {
            // The column is the first visible one with an exactly matching caption, and it is null
            // when none matches or the match is not a GridViewDataColumn; the found control is
            // cast with as, so a wrong type also yields null.
            return (grid.FindRowCellTemplateControl(visibleIndex, grid.VisibleColumns.FirstOrDefault(x => x.Caption == captionName) as GridViewDataColumn, controlName) as T);
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView grid, object rowKey, string controlName) where T : class
        {
            // Same lookup, but the row is identified by its key value instead of its visible
            // index.
            return grid.FindControlInRowByKey<T>(rowKey, "", controlName);
        }

        public static T FindControlInRowByKey<T>(this ASPxGridView grid, object rowKey, string captionName, string controlName) where T : class
        {
            return (grid.FindRowCellTemplateControlByKey(rowKey, grid.VisibleColumns.FirstOrDefault(x => x.Caption == captionName) as GridViewDataColumn, controlName) as T);
        }
    }
}
