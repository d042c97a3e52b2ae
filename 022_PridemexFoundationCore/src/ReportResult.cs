/*
 * Serializable wrapper that pairs a report object with an optional name. The report is fixed at
 * construction and exposed read-only.
 */
using System;

namespace Pridemex.Foundation.Core
{
    [Serializable]
    public class ReportResult
    {
        #region Construtores

        public ReportResult(object report)
        {
            _report = report;
        }

        public ReportResult(string reportName, object report) : this(report)
        {
            this.Name = reportName;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Readonly with no setter, so Report cannot be swapped once built; Name stays settable.
        /// </summary>
        private readonly object _report;

        public string Name { get; set; }

        public object Report
        {
            get { return _report; }
        } 

        #endregion
    }
}
