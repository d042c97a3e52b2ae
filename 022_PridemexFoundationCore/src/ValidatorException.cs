/*
 * Exception for validation failures that keeps each failure message in Errors alongside the main
 * Message. From a FluentValidation ValidationResult, Message comes from GetMessage and every
 * GetMessages entry is copied into Errors. The string constructors store their message as the
 * single entry.
 */
namespace Pridemex.Foundation.Core {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using NewFramework;
    using FluentValidation.Results;

    [Serializable]
    public class ValidatorException : Exception {
        private ICollection<string> _errors;

        public ValidatorException() : base() { }
        public ValidatorException(ValidationResult result) : base(result.GetMessage()) {
            var errors = result.GetMessages();
            foreach (var item in errors) {
                Errors.Add(item);
            }
        }
        public ValidatorException(string message) : base(message) {
            Errors.Add(message);
        }
        public ValidatorException(string message, Exception innerEx) : base(message, innerEx) {
            Errors.Add(message);
        }

        protected ValidatorException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public ICollection<string> Errors {
            get {
                // A new list replaces the field whenever it has no items, so the collection is
                // created on first access.
                if (_errors.HasNotItems()) {
                    _errors = new List<string>();
                }
                return _errors;
            }
        }

        /// <summary>
        /// Only base exception data is written; Errors is not included, so after deserialization it
        /// starts fresh through the getter.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
        }
    }
}
