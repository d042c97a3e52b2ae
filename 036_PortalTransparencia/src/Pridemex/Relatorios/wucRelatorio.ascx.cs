/*
 * Wraps a DevExpress ReportViewer named repView in a user control, so a host page can assign an
 * XtraReport and check whether the current request is the viewer's own callback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.XtraReports.UI;

namespace PRIDEMEX.Relatorios
{
    public partial class wucRelatorio : System.Web.UI.UserControl
    {
        /// <summary>
        /// Reads and writes straight through to repView.Report, so the user control holds no report
        /// state of its own.
        /// </summary>
        public XtraReport Report
        {
            set { repView.Report = value; }
            get { return repView.Report; }
        }

        /// <summary>
        /// Reports the viewer's callback flag, which lets the host page tell a viewer callback
        /// request apart from an ordinary request.
        /// </summary>
        public bool IsCallback
        {
            get { return this.repView.IsCallback; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
