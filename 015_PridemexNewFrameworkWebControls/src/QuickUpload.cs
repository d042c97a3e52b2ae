/*
 * Shows an upload popup whose uploader, allowed-extension and size labels, progress panel and
 * cancel button sit inside a conditional UpdatePanel. CreateChildControls builds the popup.
 * DataBind or Show applies FileExtensions, MaxFileSize and FileSizeUnit to the uploader's
 * validation and labels, and Show then opens the popup. A finished upload reaches the server
 * twice: the uploader's FileUploadComplete raises UploadComplete for a valid file, then the client
 * script set in SetConfig posts back to the update panel, whose Load handler raises
 * UploadCompleted. Client-side handlers are named by string, and the quickupload.js resource is
 * added to the page during PreRender.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxPanel;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxUploadControl; 

namespace Pridemex.NewFramework.Web.Controls
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:QuickUpload runat=server></{0}:QuickUpload>")]
    public class QuickUpload : WebControl, INamingContainer
    {
        #region "Fields"

        /// <summary>
        /// Holds the popup through its content template; its ClientID is the postback target
        /// written into the upload-complete script.
        /// </summary>
        private UpdatePanel uppQuickUpload;

        private Button btnAbort;
        private Button btnCancel;

        private Label lblAllowedType;
        private Label lblMaxFileSize;

        private ASPxProgressBar pgbUpload;

        private Popup popup;

        private ASPxUploadControl uplUpload;

        #endregion "Fields"
        #region "Events"

        /// <summary>
        /// UploadComplete carries the converted file and is raised for a valid file during the
        /// upload request; UploadCompleted carries no file data and is raised on the later
        /// update-panel postback.
        /// </summary>
        public event UploadCompleteEventHandler UploadComplete;
        public event UploadCompletedEventHandler UploadCompleted;

        #endregion "Events"
        #region "Properties"

        [Bindable(true), Category("Behavior"), DefaultValue(""), Localizable(true)]
        public string FileExtensions
        {
            get { return ConvertHelper.ToString(ViewState["FileExtensions"]); }
            set { ViewState["FileExtensions"] = value; }
        }
        [Bindable(true), Category("Behavior"), DefaultValue(0), Localizable(true)]
        public int MaxFileSize
        {
            // At zero, the default, SetConfig sets no size limit and leaves the size label empty;
            // it acts only on values above zero.
            get { return ViewState["MaxFileSize"].ToInt(); }
            set { ViewState["MaxFileSize"] = value; }
        }
        [Bindable(true), Category("Behavior"), Localizable(true)]
        public EnumFileSizeUnit FileSizeUnit
        {
            // Stored as the enum value and converted back through EnumHelper; ToBytes uses its
            // value as the power of 1024.
            get { return EnumHelper.GetEnumByValue<EnumFileSizeUnit>(ViewState["FileSizeUnit"]); }
            set { ViewState["FileSizeUnit"] = value; }
        }
        [Bindable(true), DefaultValue(true), Localizable(true)]
        public bool ClientEnabled
        {
            get { return ViewState["ClientEnabled"].ConvertTo<bool>(true); }
            set
            {
                EnsureChildControls();
                this.ViewState["ClientEnabled"] = value;
                btnAbort.ClientEnabled = value;
                btnCancel.ClientEnabled = value;
                // Reads the property back after storing it, so the uploader gets the same value as
                // the buttons; the uploader takes it through Enabled rather than ClientEnabled.
                uplUpload.Enabled = ClientEnabled;
            }
        }

        #endregion "Properties"
        #region "Methods"

        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from duplicating the wrapper and its child IDs.
            Controls.Clear();

            /// Wrapper
            var divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-QuickUpload-Wrapper");

            /// Popup
            popup = ControlHelper.Create<Popup>("ppuUpload");
            popup.CssClass = "Pridemex-QuickUpload-Popup";
            popup.ClientInstanceName = "ppuUpload";
            popup.Width = Unit.Pixel(400);
            popup.AllowResize = false;
            // With no close action, close button or header, closing is left to code such as the
            // cancel button's client handler or ShowPopUp(false).
            popup.CloseAction = CloseAction.None;
            popup.ShowCloseButton = false;
            popup.ShowShadow = true;
            popup.DragElement = DragElement.Window;
            popup.ShowHeader = false;

            // The pipe-separated list is split, so "pdf|docx" becomes two entries; a null value
            // leaves the uploader without an extension list and the label shows "*.*".
            var allowedExtensions = FileExtensions.IsNotNull() ? FileExtensions.SplitWith("|").ToArray() : null;

            /// Upload
            uplUpload = ControlHelper.Create<ASPxUploadControl>("uplUpload");
            uplUpload.ClientInstanceName = "uplUpload";
            uplUpload.CssClass = "Pridemex-QuickUpload-Upload";
            uplUpload.ValidationSettings.AllowedFileExtensions = allowedExtensions;
            // Progress is shown instead through pgbUpload inside pnlProgress, next to the
            // client-side UploadingProgressChanged handler wired below.
            uplUpload.ShowProgressPanel = false;
            uplUpload.FileUploadComplete += uplUpload_FileUploadComplete;
            uplUpload.UploadMode = UploadControlUploadMode.Advanced;
            uplUpload.ValidationSettings.ShowErrors = true;
            uplUpload.ValidationSettings.MaxFileSizeErrorText = "Arquivo excedeu o tamanho máximo permitido.";
            uplUpload.ValidationSettings.NotAllowedFileExtensionErrorText = "Arquivo com extensão não permitida.";
            uplUpload.BrowseButton.Text = "...";
            // Plain function names at this point; SetConfig later replaces FileUploadComplete with
            // a wrapper that also posts back.
            uplUpload.ClientSideEvents.FileUploadComplete = "Uploader_OnFileUploadComplete";
            uplUpload.ClientSideEvents.FilesUploadComplete = "Uploader_OnFilesUploadComplete";
            uplUpload.ClientSideEvents.FileUploadStart = "Uploader_OnUploadStart";
            uplUpload.ClientSideEvents.TextChanged = "Uploader_OnTextChanged";
            uplUpload.ClientSideEvents.UploadingProgressChanged = "Uploader_OnUploadingProgressChanged";

            /// AllowedType
            lblAllowedType = ControlHelper.Create<Label>("lblAllowedType");
            lblAllowedType.CssClass = "Pridemex-QuickUpload-AllowedType";
            var allowedType = allowedExtensions.IsNotNull() ? allowedExtensions.JoinWith(", ") : "*.*";
            lblAllowedType.Text = string.Format("Extensão: {0}", allowedType);

            /// MaxFileSize
            lblMaxFileSize = ControlHelper.Create<Label>("lblMaxFileSize");
            // Text stays empty until SetConfig runs with a MaxFileSize above zero.
            lblMaxFileSize.CssClass = "Pridemex-QuickUpload-MaxFileSize";

            /// Cancel
            btnCancel = ControlHelper.Create<Button>("btnCancel");
            btnCancel.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "bt-cancel.png");
            btnCancel.CssClass = "Pridemex-QuickUpload-Cancel";
            btnCancel.ClientSideEvents.Click = "btnCancel_OnClick";

            var pnlProgress = ControlHelper.Create<ASPxPanel>("pnlProgress");
            pnlProgress.ClientInstanceName = "pnlProgress";
            // Hidden on the client at first; the server never changes ClientVisible afterwards, so
            // showing the panel is left to client script.
            pnlProgress.ClientVisible = false;

            /// Progress
            pgbUpload = ControlHelper.Create<ASPxProgressBar>("pgbUpload");
            pgbUpload.ClientInstanceName = "pgbUpload";
            pgbUpload.CssClass = "Pridemex-QuickUpload-Progress";

            /// Abort
            btnAbort = ControlHelper.Create<Button>("btnAbort");
            btnAbort.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "ico-delete.png");
            btnAbort.CssClass = "Pridemex-QuickUpload-Abort";
            btnAbort.ClientSideEvents.Click = "btnAbort_OnClick";

            /// Insere controles de progresso dentro do painel de trabalho
            pnlProgress.Controls.Add(pgbUpload);
            pnlProgress.Controls.Add(btnAbort);

            /// Insere Controles dentro do popup
            popup.Controls.Add(uplUpload);
            popup.Controls.Add(lblAllowedType);
            popup.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
            popup.Controls.Add(lblMaxFileSize);
            popup.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
            popup.Controls.Add(pnlProgress);
            popup.Controls.Add(HtmlHelper.Literal(HtmlTextWriterTag.Br));
            popup.Controls.Add(btnCancel);

            uppQuickUpload = new UpdatePanel();
            uppQuickUpload.ID = "uppUpload";
            // Conditional mode refreshes the panel only for postbacks that concern it, such as the
            // one SetConfig's script sends with the panel's ClientID as target.
            uppQuickUpload.UpdateMode = UpdatePanelUpdateMode.Conditional;
            uppQuickUpload.Load += uppQuickUpload_Load;
            // UpdatePanel content is supplied through an ITemplate; QuickUploadTemplate adds the
            // popup already built above, so the popup field points at the instance that renders.
            uppQuickUpload.ContentTemplate = new QuickUploadTemplate(popup); ;

            divWrapper.Controls.Add(uppQuickUpload);

            Controls.Add(divWrapper);
            base.CreateChildControls();
        }
        protected override void OnPreRender(EventArgs e)
        {
            // Added on every PreRender so the page includes the script that the client-side
            // handler names are meant to call.
            ResourceHelper.AddScriptResource(this, "quickupload.js");

            base.OnPreRender(e);
        }
        public override void DataBind()
        {
            // SetConfig runs after EnsureChildControls because it writes to the uploader and
            // labels created there, and before base.DataBind.
            EnsureChildControls();
            SetConfig();
            base.DataBind();
        }

        public void Show()
        {
            // Binding first applies the current extension and size settings, so the popup opens
            // with them.
            this.DataBind();
            ShowPopUp();
        }

        /// <summary>
        /// Adds an existing popup instance to the container instead of creating new controls, so
        /// each InstantiateIn call places that same object.
        /// </summary>
        private class QuickUploadTemplate : ITemplate
        {
            private Popup _ppu;

            public QuickUploadTemplate(Popup ppu)
            {
                _ppu = ppu;
            }

            public void InstantiateIn(Control container)
            {
                container.Controls.Add(_ppu);
            }
        }

        private int ToBytes(int fileSize)
        {
            // Multiplies by 1024 raised to the unit's value: with a value of 2, a size of 5 gives
            // 5 × 1024² = 5,242,880 bytes. The product is an int, so it must stay within
            // int.MaxValue; 2048 at a value of 2 would exceed it.
            return fileSize * 1024.Pow(FileSizeUnit.GetValue());
        }
        private void SetConfig()
        {
            // Recomputed here because FileExtensions may have changed since CreateChildControls;
            // the uploader and the label both use the same split array.
            var allowedExtensions = FileExtensions.IsNotNull() ? FileExtensions.SplitWith("|").ToArray() : null;
            uplUpload.ValidationSettings.AllowedFileExtensions = allowedExtensions;

            var allowedType = allowedExtensions.IsNotNull() ? allowedExtensions.JoinWith(", ") : "*.*";
            lblAllowedType.Text = string.Format("Extensão: {0}", allowedType);

            // At zero or below, the uploader keeps whatever limit it already had and the size
            // label keeps its previous text.
            if (MaxFileSize > 0)
            {
                uplUpload.ValidationSettings.MaxFileSize = ToBytes(MaxFileSize);
                lblMaxFileSize.Text = string.Format("Tamanho máximo: {0} {1}", MaxFileSize.Round(2), FileSizeUnit.GetDescription());
            }

            // Doubled braces are escapes for string.Format. The wrapper calls the script handler,
            // then posts back with the update panel's ClientID as target and "<uploader
            // ClientID>_FileUploadComplete" as argument, which is what uppQuickUpload_Load looks
            // for.
            uplUpload.ClientSideEvents.FileUploadComplete = string.Format("function(s, e) {{ Uploader_OnFileUploadComplete(s, e); __doPostBack('{0}','{1}_FileUploadComplete'); }}", uppQuickUpload.ClientID, uplUpload.ClientID);
        }
        private void ShowPopUp(bool exibe = true)
        {
            // Show calls this with the default true.
            popup.Show(exibe);
        }
        private void Upload(FileUploadCompleteEventArgs e)
        {
            // An invalid file raises nothing; a valid one is converted to a QuickUploadFile and
            // passed to any UploadComplete subscribers.
            if (e.IsValid)
            {
                UploadCompleteEventArgs args = new UploadCompleteEventArgs(e.UploadedFile.ToQuickUploadFile(), e.IsValid);

                if (UploadComplete.IsNotNull())
                {
                    UploadComplete(this, args);
                }
            }
        }

        private void uppQuickUpload_Load(object sender, EventArgs e)
        {
            // Runs on every load of the update panel, so the postback's event argument is checked
            // against the value that SetConfig's script sends.
            string postBackControl = this.Page.GetEventArgument();
            string uploadControlEventId = string.Format("{0}_FileUploadComplete", uplUpload.ClientID);

            // UploadCompleted is raised only when the argument starts with the uploader's marker
            // and at least one handler is attached.
            if (postBackControl.StartsWith(uploadControlEventId) && UploadCompleted.IsNotNull())
            {
                UploadCompletedEventArgs args = new UploadCompletedEventArgs();
                UploadCompleted(this, args);
            }
        }
        protected void uplUpload_FileUploadComplete(object sender, FileUploadCompleteEventArgs e)
        {
            // Runs inside the upload request itself; the client script's postback, which reaches
            // uppQuickUpload_Load, is sent from the browser afterwards.
            Upload(e);
        }

        #endregion "Methods"
    }
}
