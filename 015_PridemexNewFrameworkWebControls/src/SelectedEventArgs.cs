using System;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// Event data for one selected row; Item is null when only the key is given.
    /// </summary>
    [Serializable]
    public class SelectedEventArgs
        : EventArgs {

        #region Attributes

        private Object _key;
        private Object _item;

        #endregion /Attributes        
   
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public SelectedEventArgs(Object key) { _key = key; _item = null; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="item">The item.</param>
        public SelectedEventArgs(Object key, Object item) { _key = key; _item = item; }
        #endregion /Constructors

        #region Properties

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public Object Key { get { return _key; } }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <value>The item.</value>
        public Object Item { get { return _item; } }

        #endregion /Properties
    }   
}
