using System;
using System.Collections.Generic;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// Selection event data for several rows; Key may be null when only the key list is given.
    /// </summary>
    [Serializable]
    public class MultiSelectedEventArgs 
        : SelectedEventArgs {

        #region Attributes

        /// <summary>
        /// The sequence is kept as passed, not copied, so the caller's later changes show through.
        /// </summary>
        private IEnumerable<Object> _keys;

        #endregion /Attributes        
   
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="keys">The keys.</param>
        public MultiSelectedEventArgs(IEnumerable<Object> keys) : base(null) { _keys = keys; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="keys">The keys.</param>
        public MultiSelectedEventArgs(Object key, IEnumerable<Object> keys) : base(key) { _keys = keys; }
        #endregion /Constructors

        #region Properties

        /// <summary>
        /// Gets the keys.
        /// </summary>
        /// <value>The keys.</value>
        public IEnumerable<Object> Keys { get { return _keys; } }

        #endregion /Properties
    }   
}
