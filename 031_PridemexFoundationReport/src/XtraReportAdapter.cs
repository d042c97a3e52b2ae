using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Pridemex.Foundation.Report
{
    /// <summary>
    /// Report builder over an XtraReport layout: holds one TDesign instance, its data source and
    /// the named parameter values, and exports it in the asked format.
    /// </summary>
    public class XtraReportAdapter<TDesign> : IReportBuilder<TDesign> where TDesign : XtraReport
    {
        private readonly TDesign _report;
        private readonly Dictionary<string, object> _parameters;

        public XtraReportAdapter()
        {
            _report = Activator.CreateInstance<TDesign>();
            _parameters = new Dictionary<string, object>();
        }

        public TDesign Report
        {
            get { return _report; }
        }

        public Dictionary<string, object> Parameters
        {
            get { return _parameters; }
        }

        public void SetDataSource(object source)
        {
            _report.DataSource = source;
        }

        /// <summary>
        /// Each parameter value goes to the layout's parameter of that name (added when the layout
        /// has none). The stream is returned at position 0.
        /// </summary>
        public Stream ExportTo(EnumExportFormat format)
        {
            foreach (var pair in _parameters)
            {
                var parameter = _report.Parameters[pair.Key];
                if (parameter == null)
                {
                    parameter = new Parameter { Name = pair.Key };
                    _report.Parameters.Add(parameter);
                }
                parameter.Value = pair.Value;
            }

            var stream = new MemoryStream();
            switch (format)
            {
                case EnumExportFormat.PDF:
                    _report.ExportToPdf(stream);
                    break;
                case EnumExportFormat.Excel:
                    _report.ExportToXls(stream);
                    break;
                case EnumExportFormat.CSV:
                    _report.ExportToCsv(stream);
                    break;
                case EnumExportFormat.Image:
                    _report.ExportToImage(stream, ImageFormat.Jpeg);
                    break;
                default:
                    _report.ExportToText(stream);
                    break;
            }
            stream.Position = 0;
            return stream;
        }
    }
}
