/*
 * A popup control that offers export buttons for a report. A host calls ExibirPopUp with a format,
 * which shows the matching buttons, and with a report type to remember. A button click raises
 * Sucess with that button's format and the stored type, then hides the popup. TipoRelatorio is the
 * value carried from the show call to the later click postback, and it is marked [Persist] for
 * that.
 */
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;

namespace Pridemex.PortalTransparencia.Web.Pages
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Pridemex.Foundation.Identity;
    using Pridemex.PortalTransparencia.Core;
    using Pridemex.Foundation.Web;

    [Persist]
    public class ucDownload : BaseStepControl
    {
        protected UpdatePanel uppDownload;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl ppcDownload;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel rpnucDownload;
        protected ImageButton btnPdf;
        protected ImageButton btnTexto;
        protected ImageButton btnImagem;
        protected ImageButton btnCSV;
        protected ImageButton btnExcel;
        protected HtmlAnchor lblURI;

        [Persist]
        private EnumTipoRelatorio? TipoRelatorio { get; set; }

        /// <summary>
        /// When format is null, the button visibility set by the previous call stays as it was.
        /// TipoRelatorio and the URI link are overwritten on every call, so hiding with
        /// ExibirPopUp(false) resets the type to Indefinido and the link text to just "URI: ".
        /// </summary>
        public void ExibirPopUp(bool exibe = true, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Indefinido, EnumExportFormat? format = null, string uri = "")
        {
            this.ppcDownload.ShowOnPageLoad = exibe;
            this.TipoRelatorio = tipoRelatorio;
            this.lblURI.HRef = uri;
            this.lblURI.InnerText = "URI: " + uri;

            if(format != null)
                ConfigurarExibicao(format.Value);
        }

        private void ConfigurarExibicao(EnumExportFormat format)
        {
            // All buttons are hidden and the width is reset first, so each call starts from the
            // same state. A format with no case leaves every button hidden at width 100.
            this.btnPdf.Visible = false;
            this.btnTexto.Visible = false;
            this.btnImagem.Visible = false;
            this.btnCSV.Visible = false;
            this.btnExcel.Visible = false;

            this.ppcDownload.Width = 100;

            switch (format)
            {
                // PDF is the only format that shows two buttons (PDF and text), so the popup is
                // widened from 100 to 180 to fit them.
                case EnumExportFormat.PDF:
                    this.btnPdf.Visible = true;
                	this.btnTexto.Visible = true; 
					this.ppcDownload.Width = 180;
                    break;

                case EnumExportFormat.Text:
                    this.btnTexto.Visible = true;                    
                    break;

                case EnumExportFormat.Image:
                    this.btnImagem.Visible = true;
                    break;

                case EnumExportFormat.CSV:
                    this.btnCSV.Visible = true;
                    break;

                case EnumExportFormat.Excel:
                    this.btnExcel.Visible = true;
                    break;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

            }
        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            // The event receives the button's own format plus the type saved by ExibirPopUp. The
            // popup is closed only after the handlers return.
            Sucess(EnumExportFormat.PDF, this.TipoRelatorio);
            ExibirPopUp(false);
        }

        protected void btnTexto_Click(object sender, EventArgs e)
        {
            Sucess(EnumExportFormat.Text, this.TipoRelatorio);
            ExibirPopUp(false);
        }
        protected void btnImagem_Click(object sender, ImageClickEventArgs e)
        {
            Sucess(EnumExportFormat.Image, this.TipoRelatorio);
            ExibirPopUp(false);
        }

        protected void btnCSV_Click(object sender, ImageClickEventArgs e)
        {
            Sucess(EnumExportFormat.CSV, this.TipoRelatorio);
            ExibirPopUp(false);
        }

        protected void btnExcel_Click(object sender, ImageClickEventArgs e)
        {
            Sucess(EnumExportFormat.Excel, this.TipoRelatorio);
            ExibirPopUp(false);
        }

        public event SucessoEventHandler Sucess;

        /// <summary>
        /// tipoRelatorio defaults to Indefinido when callers invoke the delegate without it.
        /// </summary>
        public delegate void SucessoEventHandler(EnumExportFormat format, EnumTipoRelatorio? tipoRelatorio = EnumTipoRelatorio.Indefinido);








    }
}
