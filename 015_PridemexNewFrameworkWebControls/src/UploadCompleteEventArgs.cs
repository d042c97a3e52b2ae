using System;

namespace Pridemex.NewFramework.Web.Controls {

    /// <summary>
    /// Event data for a finished file upload; IsValid is true unless the caller passes false.
    /// </summary>
    [Serializable]
    public class UploadCompleteEventArgs
        : EventArgs {

        #region Attributes

        private Boolean _isValid;
        private QuickUploadFile _file;

        #endregion /Attributes        
   
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        public UploadCompleteEventArgs(QuickUploadFile file) { _file = file; _isValid = true; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadCompleteEventArgs"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="isValid">if set to <c>true</c> [is valid].</param>
        public UploadCompleteEventArgs(QuickUploadFile file, Boolean isValid) { _file = file; _isValid = isValid; }
        #endregion /Constructors

        #region Properties

        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <value>The file.</value>
        public QuickUploadFile File { get { return _file; } }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public Boolean IsValid { get { return _isValid; } }

        #endregion /Properties
    }
}
