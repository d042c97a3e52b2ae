using System;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// Event data for a masked input change, carrying the parsed value and the displayed text.
    /// </summary>
    [Serializable]
    public class MaskChangedEventArgs
        : EventArgs {

        #region Attributes

        private String _text;
        private Object _value;

        #endregion /Attributes        
   
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskChangedEventArgs"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="text">The text.</param>
        public MaskChangedEventArgs(Object value, String text) {
            _text = text;
            _value = value;
        }
        #endregion /Constructors

        #region Properties

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public String Text { get { return _text; } }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public Object Value { get { return _value; } }
        #endregion /Properties
    }
}
