// Small working stand-in for DevExpress's web report viewer and its toolbar (namespace
// DevExpress.XtraReports.Web), written from 018's report page (wfReportViewer): only what it calls.
// Not the maker's code: the viewer renders the report's plain text document (the XtraReports
// stand-in's ExportToText) in the page and raises CacheReportDocument once it has it.
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web
{
    public class CacheReportDocumentEventArgs : EventArgs
    {
    }

    public delegate void CacheReportDocumentEventHandler(object sender, CacheReportDocumentEventArgs e);

    public class ReportViewer : WebControl
    {
        public XtraReport Report { get; set; }

        public event CacheReportDocumentEventHandler CacheReportDocument;

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Report == null) return;
            var text = new MemoryStream();
            Report.ExportToText(text);
            if (CacheReportDocument != null) CacheReportDocument(this, new CacheReportDocumentEventArgs());
            writer.Write("<pre>" + HttpUtility.HtmlEncode(Encoding.UTF8.GetString(text.ToArray()).TrimStart('\uFEFF')) + "</pre>");
        }
    }

    /// <summary>The viewer's toolbar: a plain bar that names the viewer it serves.</summary>
    public class ReportToolbar : WebControl
    {
        public string ReportViewerID { get; set; }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }
    }
}
