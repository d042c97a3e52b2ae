/*
 * Defines event-argument types for data events in the web controls. DataEventArgs carries only a
 * key value. DataValueEventArgs adds a value, and DataNewValueEventArgs adds a new value that can
 * be produced lazily by a delegate. DataCommandEventArgs extends DataRowEventArgs with a command
 * name. DataCommandCreatedEventArgs takes that name from a WebColumnBase column and adds Enabled
 * and Visible flags for handlers to set.
 */
using DevExpress.Data;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPager;
using DevExpress.Web.ASPxScheduler;
using DevExpress.Web.ASPxTreeList;
using System;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;

namespace Pridemex.NewFramework.Web.Controls
{
    public class DataCommandEventArgs : DataRowEventArgs
    {
        #region Fields
        private string _commandName;
        #endregion Fields
        #region Constructors
        public DataCommandEventArgs(int indexOrLevel, object keyValue, string commandName)
            : base(indexOrLevel, keyValue)
        {
            _commandName = commandName;
        }
        #endregion Constructors
        #region Properties
        public string CommandName
        {
            get
            {
                return _commandName;
            }
        }
        /// <summary>
        /// Parses the command name through EnumHelper on every read. When the parsed result counts
        /// as empty, Custom is returned instead, so handlers always get a value to switch on.
        /// </summary>
        public EnumCommandType CommandType
        {
            get
            {
                var commandType = EnumHelper.GetEnum<EnumCommandType>(_commandName);
                if (commandType.IsEmpty())
                {
                    commandType = EnumCommandType.Custom;
                }
                return commandType;
            }
        }
        #endregion Properties
    }
    public class DataCommandCreatedEventArgs : DataCommandEventArgs
    {
        #region Fields
        private WebColumnBase _command;
        /// <summary>
        /// Both flags start false, as bool fields do, until a handler sets them.
        /// </summary>
        private bool _enabled;
        private bool _visible;
        #endregion Fields
        #region Constructors
        /// <summary>
        /// command must not be null, because its Name is read in the base-constructor call before
        /// the body runs. That Name becomes CommandName.
        /// </summary>
        public DataCommandCreatedEventArgs(int indexOrLevel, object keyValue, WebColumnBase command)
            : base(indexOrLevel, keyValue, command.Name)
        {
            _command = command;
        }
        #endregion Constructors
        #region Properties
        public WebColumnBase Command
        {
            get
            {
                return _command;
            }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        #endregion Properties
    }
    public class DataEventArgs : EventArgs
    {
        #region Fields
        private object _keyValue;
        #endregion Fields
        #region Constructors
        public DataEventArgs(object keyValue)
        {
            _keyValue = keyValue;
        }
        #endregion Constructors
        #region Properties
        public object KeyValue
        {
            get
            {
                return _keyValue;
            }
        }
        #endregion
    }
    public class DataValueEventArgs : DataEventArgs
    {
        #region Fields
        private object _value;
        #endregion Fields
        #region Constructors
        public DataValueEventArgs(object keyValue, object value)
            : base(keyValue)
        {
            _value = value;
        }
        #endregion Constructors
        #region Properties
        public object Value
        {
            get
            {
                return _value;
            }
        }
        #endregion Properties
    }
    public class DataNewValueEventArgs : DataEventArgs
    {
        #region Fields
        private object _newValue;
        /// <summary>
        /// A producer for the new value, used by NewValue only while no value has been stored.
        /// </summary>
        private Func<Object> _action;
        #endregion Fields
        #region Constructors
        public DataNewValueEventArgs(object keyValue, object newValue)
            : base(keyValue)
        {
            _newValue = newValue;
        }
        /// <summary>
        /// This overload leaves _newValue null. The first NewValue read therefore calls action and
        /// caches what it returns.
        /// </summary>
        public DataNewValueEventArgs(object keyValue, Func<Object> action)
            : base(keyValue)
        {
            _action = action;
        }
        #endregion Constructors
        #region Properties
        public object NewValue
        {
            get
            {
                // While the stored value is still empty the delegate runs again. An action that
                // returns an empty value is called on every read.
                if (_newValue.IsEmpty() && _action != null)
                {
                    // Built with a plain value, _action is null, so an empty newValue is returned as given.
                    _newValue = _action();
                }
                return _newValue;
            }
        }
        #endregion Properties
    }
}
