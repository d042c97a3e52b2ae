using System;

namespace Pridemex.NewFramework.Web.Controls {
    /// <summary>
    /// Carries no data; it only signals that uploads have finished.
    /// </summary>
    [Serializable]
    public class UploadCompletedEventArgs
        : EventArgs {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadCompletedEventArgs"/> class.
        /// </summary>
        public UploadCompletedEventArgs() { }
        #endregion /Constructors
	}
}
