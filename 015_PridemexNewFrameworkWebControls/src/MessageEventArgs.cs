/*
 * Event data for a message: its EnumMessageType, the command name it belongs to and a confirmation
 * flag. All three are fixed at construction and exposed only through read-only properties.
 */
using System;

namespace Pridemex.NewFramework.Web.Controls
{
    public class MessageEventArgs : EventArgs
    {
        private EnumMessageType _messageType;
        private string _commandName;
        private bool _isConfirmed;

        public MessageEventArgs(EnumMessageType type, string commandName, bool isConfirmed)
        {
            _messageType = type;
            _commandName = commandName;
            _isConfirmed = isConfirmed;
        }

        public EnumMessageType MessageType
        {
            get { return _messageType; }
        }

        public string CommandName
        {
            get { return _commandName; }
        }

        public bool IsConfirmed
        {
            get { return _isConfirmed; }
        }
    }
}
