// Plain stand-in for the DevExpress XtraReports web viewer (DevExpress.XtraReports.Web), written from
// its callers in 036 (resultadoDespesa, wucRelatorio) and 018 (wfReportViewer): only the members they call. Not the maker's
// code: the viewer shows the report's plain text lines (the text export) in the page; the toolbar's
// button sends the viewer's report as a PDF.
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web
{
    public class CacheReportDocumentEventArgs : System.EventArgs
    {
    }

    public delegate void CacheReportDocumentEventHandler(object sender, CacheReportDocumentEventArgs e);

    /// <summary>Shows its Report as preformatted text lines.</summary>
    public class ReportViewer : Control
    {
        public XtraReport Report { get; set; }

        /// <summary>Raised once the viewer has made the report's document.</summary>
        public event CacheReportDocumentEventHandler CacheReportDocument;

        /// <summary>The plain viewer makes no callbacks of its own.</summary>
        public bool IsCallback
        {
            get { return false; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\" class=\"report\"><pre>");
            if (Report != null)
            {
                var text = new MemoryStream();
                Report.ExportToText(text);
                if (CacheReportDocument != null) CacheReportDocument(this, new CacheReportDocumentEventArgs());
                writer.Write(HttpUtility.HtmlEncode(Encoding.UTF8.GetString(text.ToArray()).TrimStart('\uFEFF')));
            }
            writer.Write("</pre></div>");
        }
    }

    /// <summary>A "PDF" button: posted, it answers with the report of the viewer ReportViewerID names
    /// (searched in its naming container), once every control has loaded.</summary>
    public class ReportToolbar : Control
    {
        public string ReportViewerID { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            var viewer = NamingContainer.FindControl(ReportViewerID ?? "") as ReportViewer;
            if (Page.IsPostBack && Page.Request.Form[UniqueID] != null && viewer != null && viewer.Report != null)
            {
                var response = Page.Response;
                response.Clear();
                response.ContentType = "application/pdf";
                response.AddHeader("Content-Disposition", "attachment; filename=" + viewer.Report.Name + ".pdf");
                viewer.Report.ExportToPdf(response.OutputStream);
                response.End();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"submit\" name=\"" + UniqueID + "\" value=\"PDF\" />");
        }
    }
}
