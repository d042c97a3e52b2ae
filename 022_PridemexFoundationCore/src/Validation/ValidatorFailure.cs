/*
 * Carries one validation failure message, set only through a constructor and read through Message;
 * Fail builds one from a message and Empty is a single shared instance without text.
 */
using System;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Validation
{
    [Serializable]
    public class ValidatorFailure
    {
        #region Construtores

        public ValidatorFailure()
        {
            // Here Message starts as an empty string, not null.
            _message = string.Empty;
        }

        public ValidatorFailure(string message)
        {
            _message = message;
        }
        #endregion

        #region Fields

        private readonly string _message;
        #endregion

        #region Propriedades

        public string Message
        {
            get { return _message; }
        }
        #endregion

        #region Métodos

        public static ValidatorFailure Fail(string message)
        {
            return new ValidatorFailure(message);
        }

        /// <summary>
        /// Built by the parameterless constructor, so its Message is empty.
        /// </summary>
        public static ValidatorFailure Empty = new ValidatorFailure();
        #endregion
    }
}
