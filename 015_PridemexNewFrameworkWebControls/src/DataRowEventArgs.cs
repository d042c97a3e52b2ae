/*
 * Event argument classes for data-bound control events. A row chain builds on DataEventArgs,
 * adding an index-or-level number, then a value, and then either the created table row or the
 * created cell with its column and cell value. Create, insert, update, delete and validate
 * arguments derive from DataNewValueEventArgs; delete adds a cancel flag, and validate adds a
 * new-row flag and an error message. Edit-form and init arguments derive directly from EventArgs
 * and carry no key.
 */
using System;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;

namespace Pridemex.NewFramework.Web.Controls
{
    public class DataRowEventArgs : DataEventArgs
    {
        /// <summary>
        /// One int serves as both an index and a level, and nothing in the class records which one
        /// it holds.
        /// </summary>
        private int _indexOrLevel;

        public DataRowEventArgs(int indexOrLevel, object keyValue) : base(keyValue)
        {
            _indexOrLevel = indexOrLevel;
        }

        public int IndexOrLevel
        {
            get { return _indexOrLevel; }
        }
    }

    public class DataRowValueEventArgs : DataRowEventArgs
    {
        /// <summary>
        /// Value is kept separate from the key passed to the base class.
        /// </summary>
        private object _value;

        public DataRowValueEventArgs(int indexOrLevel, object keyValue, object value) : base(indexOrLevel, keyValue)
        {
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }
    }

    public class DataRowCreatedEventArgs : DataRowValueEventArgs
    {
        private TableRow _row;

        public DataRowCreatedEventArgs(int indexOrLevel, object keyValue, TableRow row, object value) : base(indexOrLevel, keyValue, value)
        {
            _row = row;
        }

        public TableRow Row
        {
            get { return _row; }
        }
    }

    public class DataCellCreatedEventArgs : DataRowValueEventArgs
    {
        private TableCell _cell;
        private WebColumnBase _column;
        /// <summary>
        /// CellValue is the value of this one cell, separate from the inherited Value.
        /// </summary>
        private object _cellValue;

        public DataCellCreatedEventArgs(int indexOrLevel, object keyValue, TableCell cell, WebColumnBase column, object cellValue, object value)
            : base(indexOrLevel, keyValue, value)
        {
            _cell = cell;
            _column = column;
            _cellValue = cellValue;
        }

        public TableCell Cell
        {
            get { return _cell; }
        }

        public WebColumnBase Column
        {
            get { return _column; }
        }

        public object CellValue
        {
            get { return _cellValue; }
        }
    }

    public class DataCreateEventArgs : DataNewValueEventArgs
    {
        public DataCreateEventArgs(object keyValue, object newValue) : base(keyValue, newValue)
        {
        }
    }

    public class DataInsertEventArgs : DataNewValueEventArgs
    {
        public DataInsertEventArgs(object keyValue, object newValue) : base(keyValue, newValue)
        {
        }
    }

    public class DataUpdateEventArgs : DataNewValueEventArgs
    {
        public DataUpdateEventArgs(object keyValue, object newValue) : base(keyValue, newValue)
        {
        }
    }

    public class DataDeleteEventArgs : DataNewValueEventArgs
    {
        public DataDeleteEventArgs(object keyValue, object newValue) : base(keyValue, newValue)
        {
        }

        /// <summary>
        /// Settable, unlike the values fixed in the constructor, so a handler can ask to cancel the
        /// delete; it is false until set.
        /// </summary>
        public bool IsCancel { get; set; }
    }

    public class DataValidateEventArgs : DataNewValueEventArgs
    {
        private bool _isNewRow;

        public DataValidateEventArgs(
            object keyValue, bool isNewRow, object newValue)
            : base(keyValue, newValue)
        {
            _isNewRow = isNewRow;
        }

        /// <summary>
        /// Takes a Func&lt;object&gt; instead of a ready value and hands it to the base
        /// constructor.
        /// </summary>
        public DataValidateEventArgs(
            object keyValue, bool isNewRow, Func<object> action)
            : base(keyValue, action)
        {
            _isNewRow = isNewRow;
        }

        public bool IsNewRow
        {
            get { return _isNewRow; }
        }

        /// <summary>
        /// Settable so a handler can report a validation error; it is null until set.
        /// </summary>
        public string ErrorMessage { get; set; }
    }

    public class DataSelectEventArgs : DataRowEventArgs
    {
        public DataSelectEventArgs(int indexOrLevel, object keyValue) : base(indexOrLevel, keyValue)
        {
        }
    }

    /// <summary>
    /// Carries the index-or-level and the edit form control, with no key value.
    /// </summary>
    public class DataEditFormCreatedEventArgs : EventArgs
    {
        private int _indexOrLevel;
        private WebControl _editForm;

        public DataEditFormCreatedEventArgs(int indexOrLevel, WebControl editForm)
        {
            _indexOrLevel = indexOrLevel;
            _editForm = editForm;
        }

        public int IndexOrLevel
        {
            get { return _indexOrLevel; }
        }

        public WebControl EditForm
        {
            get { return _editForm; }
        }
    }

    /// <summary>
    /// Built with no data; NewValue starts null and is set afterwards.
    /// </summary>
    public class DataInitEventArgs : EventArgs
    {
        private object _newValue;

        public DataInitEventArgs()
        { }

        public object NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }
    }
}
