/*
 * Exception for data errors carrying only a message and optional inner exception; the protected
 * constructor lets serialization rebuild it.
 */
namespace Pridemex.Foundation.Core {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DataException : Exception {
        public DataException() : base() { }
        public DataException(string message) : base(message) { }
        public DataException(string message, Exception innerEx) : base(message, innerEx) { }
        protected DataException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
