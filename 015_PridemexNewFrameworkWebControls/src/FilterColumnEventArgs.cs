/*
 * Event data for a grid column's auto-filter: the column, its CriteriaOperator, the event kind and
 * the filter text. Criteria and Value have setters, so a handler can replace the filter or its
 * text.
 */
using System;
using DevExpress.Web.ASPxGridView;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Exceptions;

namespace Pridemex.NewFramework.Web.Controls
{
    public class FilterColumnEventArgs : EventArgs
    {
        /// <summary>
        /// The backing fields are public, so Column and Kind can be written through them even
        /// though their properties are read-only.
        /// </summary>
        public GridViewDataColumn _column;
        public CriteriaOperator _criteria;
        public GridViewAutoFilterEventKind _kind;
        public string _value;

        public FilterColumnEventArgs(
            GridViewDataColumn column,
            CriteriaOperator criteria,
            GridViewAutoFilterEventKind kind,
            string value)
        {
            _column = column;
            _criteria = criteria;
            _kind = kind;
            _value = value;
        }

        public GridViewDataColumn Column
        {
            get { return _column; }
        }

        public CriteriaOperator Criteria
        {
            get { return _criteria; }
            set { _criteria = value; }
        }

        public GridViewAutoFilterEventKind Kind
        {
            get { return _kind; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
