/*
 * Tree list command column with a blank caption, 3% width and first visible position. It records
 * its EnumCommandType in ViewState and names itself with that type's description.
 */
using Pridemex.NewFramework;
using DevExpress.Web.ASPxTreeList;
using System.ComponentModel;

namespace Pridemex.NewFramework.Web.Controls
{
    public class TreeCommandColumn : TreeListCommandColumn
    {
        /// <summary>
        /// The parameterless form uses EnumCommandType.None.
        /// </summary>
        public TreeCommandColumn()
            : this(EnumCommandType.None)
        {
        }

        public TreeCommandColumn(EnumCommandType type)
        {
            if (!IsDesignMode())
            {
                base.Caption = " ";
                base.Width = System.Web.UI.WebControls.Unit.Percentage(3);
                base.VisibleIndex = 0;
                CommandType = type;
                base.Name = type.GetDescription();
            }
        }

        [DefaultValue(""), Localizable(true)]
        public EnumCommandType CommandType
        {
            // The stored value is read back through EnumHelper.GetEnumByValue, and only subclasses
            // can set it.
            get { return EnumHelper.GetEnumByValue<EnumCommandType>(ViewState["CommandType"]); }
            protected set { ViewState["CommandType"] = value; }
        }
    }
}
