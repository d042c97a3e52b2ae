using System;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public class ReportArgs : IReportArgs
    {
        #region Propriedades

        /// <summary>
        /// PDF is the export format unless the caller picks another.
        /// </summary>
        public ReportArgs()
        {
            Format = EnumExportFormat.PDF;
        }

        public EnumExportFormat Format { get; set; }

        public String OrderedFieldName { get; set; }
        
        #endregion
    }
}
