using System;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// The DataSearch handler sets DataSource; if it is left null the grid treats it as having no
    /// source to bind.
    /// </summary>
    [Serializable]
    public class SearchEventArgs
        : EventArgs {
        
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchEventArgs"/> class.
        /// </summary>
        public SearchEventArgs() { }
        #endregion /Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public Object DataSource { get; set; }
        #endregion /Properties
    }
}
