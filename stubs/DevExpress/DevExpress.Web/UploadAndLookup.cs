// Small working stand-in for the DevExpress ASPxUploadControl (DevExpress.Web.ASPxUploadControl) and
// ASPxGridLookup (DevExpress.Web.ASPxGridLookup), written from the callers in this repository. It is
// not the maker's code. The upload control is a file input posted with the form (the client Upload()
// submits the whole page); each posted file raises FileUploadComplete with an UploadedFile. The grid
// lookup is an editor holding an ASPxGridView in a drop-down; its value is the selected key(s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace DevExpress.Web.ASPxUploadControl
{
    public enum UploadControlUploadMode { Standard = 0, Advanced = 1, Auto = 2 }

    /// <summary>A file received by the upload control.</summary>
    public class UploadedFile
    {
        private readonly byte[] _bytes;

        public UploadedFile(string fileName, string contentType, byte[] bytes, HttpPostedFile postedFile = null)
        {
            FileName = Path.GetFileName(fileName ?? string.Empty);
            ContentType = contentType;
            _bytes = bytes ?? new byte[0];
            PostedFile = postedFile;
            IsValid = true;
        }

        public string FileName { get; private set; }
        public string ContentType { get; private set; }
        public long ContentLength { get { return _bytes.LongLength; } }
        public byte[] FileBytes { get { return _bytes; } }
        public Stream FileContent { get { return new MemoryStream(_bytes, false); } }
        public HttpPostedFile PostedFile { get; private set; }
        public bool IsValid { get; internal set; }
        public string ErrorText { get; internal set; }

        public void SaveAs(string fileName) { SaveAs(fileName, true); }

        public void SaveAs(string fileName, bool allowOverwrite)
        {
            if (!allowOverwrite && File.Exists(fileName)) throw new IOException("The file '" + fileName + "' already exists.");
            File.WriteAllBytes(fileName, _bytes);
        }
    }

    public class FileUploadCompleteEventArgs : EventArgs
    {
        public FileUploadCompleteEventArgs(UploadedFile uploadedFile) { UploadedFile = uploadedFile; IsValid = uploadedFile.IsValid; ErrorText = uploadedFile.ErrorText; }
        public UploadedFile UploadedFile { get; private set; }
        public bool IsValid { get; set; }
        public string ErrorText { get; set; }
        public string CallbackData { get; set; }
    }

    public class FilesUploadCompleteEventArgs : EventArgs
    {
        public FilesUploadCompleteEventArgs(UploadedFile[] files) { UploadedFiles = files; }
        public UploadedFile[] UploadedFiles { get; private set; }
        public string CallbackData { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void FileUploadCompleteEventHandler(object sender, FileUploadCompleteEventArgs e);
    public delegate void FilesUploadCompleteEventHandler(object sender, FilesUploadCompleteEventArgs e);

    public class UploadControlValidationSettings
    {
        public string[] AllowedFileExtensions { get; set; } = new string[0];
        public long MaxFileSize { get; set; }
        public int MaxFileCount { get; set; }
        public string MaxFileSizeErrorText { get; set; } = "File size exceeds the maximum allowed size.";
        public string NotAllowedFileExtensionErrorText { get; set; } = "This file extension is not allowed.";
        public string GeneralErrorText { get; set; } = "Upload failed.";
        public bool ShowErrors { get; set; } = true;
    }

    public class UploadControlClientSideEvents : ClientSideEvents
    {
        public UploadControlClientSideEvents() { }
        internal UploadControlClientSideEvents(Func<StateBag> state) : base(state) { }
        public string FileUploadComplete { get { return GetEventHandler("FileUploadComplete"); } set { SetEventHandler("FileUploadComplete", value); } }
        public string FilesUploadComplete { get { return GetEventHandler("FilesUploadComplete"); } set { SetEventHandler("FilesUploadComplete", value); } }
        public string FileUploadStart { get { return GetEventHandler("FileUploadStart"); } set { SetEventHandler("FileUploadStart", value); } }
        public string TextChanged { get { return GetEventHandler("TextChanged"); } set { SetEventHandler("TextChanged", value); } }
        public string UploadingProgressChanged { get { return GetEventHandler("UploadingProgressChanged"); } set { SetEventHandler("UploadingProgressChanged", value); } }
    }

    public class UploadAdvancedModeSettings
    {
        public bool EnableMultiSelect { get; set; }
        public bool EnableDragAndDrop { get; set; }
        public long PacketSize { get; set; }
    }

    /// <summary>File upload control.</summary>
    public class ASPxUploadControl : ASPxWebControl, IPostBackDataHandler
    {
        private UploadControlClientSideEvents _clientSideEvents;
        private readonly List<UploadedFile> _files = new List<UploadedFile>();
        private static readonly object EventFileUploadComplete = new object();
        private static readonly object EventFilesUploadComplete = new object();

        public UploadControlClientSideEvents ClientSideEvents { get { return _clientSideEvents ?? (_clientSideEvents = new UploadControlClientSideEvents(() => ViewState)); } }
        public UploadControlValidationSettings ValidationSettings { get; } = new UploadControlValidationSettings();
        public BrowseButtonProperties BrowseButton { get; } = new BrowseButtonProperties();
        public BrowseButtonProperties UploadButton { get; } = new BrowseButtonProperties { Text = "Upload" };
        public UploadAdvancedModeSettings AdvancedModeSettings { get; } = new UploadAdvancedModeSettings();
        /// <summary>
        /// This stub only stores UploadMode and never reads it. The same holds for
        /// ShowProgressPanel and for every AdvancedModeSettings member except EnableMultiSelect. In
        /// DevExpress, Advanced mode sends each file in packets of PacketSize bytes.
        /// </summary>
        public UploadControlUploadMode UploadMode { get; set; }
        public bool ShowProgressPanel { get; set; }
        public bool ShowUploadButton { get; set; }
        public bool ShowAddRemoveButtons { get; set; }
        public int FileInputCount { get; set; } = 1;
        public string NullText { get; set; }

        public UploadedFile[] UploadedFiles { get { return _files.ToArray(); } }
        public bool HasFile { get { return _files.Count > 0 && _files[0].ContentLength > 0; } }
        public string FileName { get { return _files.Count > 0 ? _files[0].FileName : string.Empty; } }
        public byte[] FileBytes { get { return _files.Count > 0 ? _files[0].FileBytes : null; } }
        public Stream FileContent { get { return _files.Count > 0 ? _files[0].FileContent : null; } }
        public HttpPostedFile PostedFile { get { return _files.Count > 0 ? _files[0].PostedFile : null; } }
        public bool IsValid { get { return _files.All(f => f.IsValid); } }

        public event FileUploadCompleteEventHandler FileUploadComplete { add { Events.AddHandler(EventFileUploadComplete, value); } remove { Events.RemoveHandler(EventFileUploadComplete, value); } }
        public event FilesUploadCompleteEventHandler FilesUploadComplete { add { Events.AddHandler(EventFilesUploadComplete, value); } remove { Events.RemoveHandler(EventFilesUploadComplete, value); } }

        protected override ClientSideEventsBase GetClientSideEventsBase() { return ClientSideEvents; }
        protected override string ClientTypeName { get { return "UploadControl"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        /// <summary>A posted file is no form field: the control asks for its post data itself.</summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && Page.Form != null) Page.Form.Enctype = "multipart/form-data";
            // The posted file is not a form field, so the next postback reads it only when asked to.
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        /// <summary>Checks a file against AllowedFileExtensions and MaxFileSize.</summary>
        protected virtual void ValidateFile(UploadedFile file)
        {
            var extensions = ValidationSettings.AllowedFileExtensions ?? new string[0];
            var ext = Path.GetExtension(file.FileName) ?? string.Empty;
            if (extensions.Length > 0 && !extensions.Any(a => string.Equals(a.Trim().TrimStart('*'), ext, StringComparison.OrdinalIgnoreCase)))
            {
                file.IsValid = false;
                file.ErrorText = ValidationSettings.NotAllowedFileExtensionErrorText;
            }
            else if (ValidationSettings.MaxFileSize > 0 && file.ContentLength > ValidationSettings.MaxFileSize)
            {
                file.IsValid = false;
                file.ErrorText = ValidationSettings.MaxFileSizeErrorText;
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            _files.Clear();
            if (Page == null || Page.Request == null) return false;
            var files = Page.Request.Files;
            for (int i = 0; i < files.Count; i++)
            {
                if (files.AllKeys[i] != UniqueID) continue;
                var posted = files[i];
                if (posted == null || string.IsNullOrEmpty(posted.FileName)) continue;
                var bytes = new byte[posted.ContentLength];
                var stream = posted.InputStream;
                stream.Position = 0;
                int read = 0;
                while (read < bytes.Length)
                {
                    int n = stream.Read(bytes, read, bytes.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                var file = new UploadedFile(posted.FileName, posted.ContentType, bytes, posted);
                ValidateFile(file);
                _files.Add(file);
            }
            return _files.Count > 0;
        }

        /// <summary>
        /// This stub reads the files during an ordinary full-page postback, so FileUploadComplete
        /// and FilesUploadComplete run in the normal page life cycle alongside the rest of the
        /// form. In DevExpress, the client Upload() sends the files through a callback instead, and
        /// there the server handler cannot update other controls on the page. To stand in for that,
        /// the per-file results are replayed to the client-side handlers through a startup script.
        /// </summary>
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            var callbackData = new List<string>();
            var h = (FileUploadCompleteEventHandler)Events[EventFileUploadComplete];
            var results = new List<object>();
            foreach (var file in _files)
            {
                var e = new FileUploadCompleteEventArgs(file);
                if (h != null) h(this, e);
                results.Add(new Dictionary<string, object> { { "isValid", e.IsValid }, { "errorText", e.ErrorText ?? string.Empty }, { "callbackData", e.CallbackData ?? string.Empty } });
                if (e.CallbackData != null) callbackData.Add(e.CallbackData);
            }
            var all = new FilesUploadCompleteEventArgs(_files.ToArray());
            var hh = (FilesUploadCompleteEventHandler)Events[EventFilesUploadComplete];
            if (hh != null) hh(this, all);
            // The client FileUploadComplete / FilesUploadComplete handlers run once the page is back.
            var sb = new StringBuilder("dxShim.uploadDone('" + ClientID + "',");
            ClientScriptHelper.WriteJson(sb, results);
            sb.Append(',');
            ClientScriptHelper.WriteJson(sb, all.CallbackData ?? string.Join(",", callbackData));
            sb.Append(");");
            ClientScriptHelper.RegisterStartupScript(this, "dxUpload_" + ClientID, sb.ToString());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AdvancedModeSettings.EnableMultiSelect) writer.AddAttribute("multiple", "multiple");
            var ext = ValidationSettings.AllowedFileExtensions;
            if (ext != null && ext.Length > 0) writer.AddAttribute("accept", string.Join(",", ext.Select(x => x.Trim().TrimStart('*'))));
            if (!IsClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange, "dxShim.raise('" + ClientID + "','TextChanged',{})");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (ShowUploadButton && IsClientEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, UploadButton.Text ?? "Upload");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "window['" + ClientID + "'].Upload();");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            if (ValidationSettings.ShowErrors && _files.Any(f => !f.IsValid))
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "#C00");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(string.Join(" ", _files.Where(f => !f.IsValid).Select(f => f.ErrorText)));
                writer.RenderEndTag();
            }
        }
    }
}

namespace DevExpress.Web.ASPxGridLookup
{
    using DevExpress.Web.ASPxGridView;

    public enum GridLookupSelectionMode { Single = 0, Multiple = 1 }

    /// <summary>Settings of the lookup's inner grid (the same objects as the grid's).</summary>
    public class GridLookupGridViewProperties
    {
        private readonly ASPxGridView _grid;
        internal GridLookupGridViewProperties(ASPxGridView grid) { _grid = grid; }
        public ASPxGridViewTemplates Templates { get { return _grid.Templates; } }
        public ASPxGridViewSettings Settings { get { return _grid.Settings; } }
        public ASPxGridViewBehaviorSettings SettingsBehavior { get { return _grid.SettingsBehavior; } }
        public ASPxGridViewPagerSettings SettingsPager { get { return _grid.SettingsPager; } }
        public ASPxGridViewStyles Styles { get { return _grid.Styles; } }
    }

    /// <summary>
    /// Editor showing a drop-down grid. Its Value is the key of the selected row (single) or the list
    /// of selected keys (multiple); the selection lives in the inner grid.
    /// </summary>
    public class ASPxGridLookup : ASPxEdit
    {
        private readonly ASPxGridView _grid;
        private readonly GridLookupGridViewProperties _gridProperties;

        public ASPxGridLookup()
        {
            _grid = new ASPxGridView { ID = "DDD_gv" };
            _gridProperties = new GridLookupGridViewProperties(_grid);
            _grid.SelectionChanged += (s, e) => OnValueChanged(EventArgs.Empty);
        }

        public ASPxGridView GridView { get { return _grid; } }
        public GridLookupGridViewProperties GridViewProperties { get { return _gridProperties; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewColumnCollection Columns { get { return _grid.Columns; } }
        public object DataSource { get { return _grid.DataSource; } set { _grid.DataSource = value; } }
        public string DataSourceID { get { return _grid.DataSourceID; } set { _grid.DataSourceID = value; } }
        public string KeyFieldName { get { return _grid.KeyFieldName; } set { _grid.KeyFieldName = value; } }
        public bool AutoGenerateColumns { get { return _grid.AutoGenerateColumns; } set { _grid.AutoGenerateColumns = value; } }
        public string TextFormatString { get { return (string)ViewState["TextFormatString"] ?? string.Empty; } set { ViewState["TextFormatString"] = value; } }
        public string MultiTextSeparator { get { return (string)ViewState["MultiTextSeparator"] ?? ";"; } set { ViewState["MultiTextSeparator"] = value; } }
        public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
        public DropDownButton DropDownButton { get; } = new DropDownButton();

        public GridLookupSelectionMode SelectionMode
        {
            get { object o = ViewState["SelectionMode"]; return o == null ? GridLookupSelectionMode.Single : (GridLookupSelectionMode)o; }
            set
            {
                ViewState["SelectionMode"] = value;
                _grid.SettingsBehavior.AllowSelectSingleRowOnly = value == GridLookupSelectionMode.Single;
                _grid.SettingsBehavior.AllowSelectByRowClick = true;
            }
        }

        /// <summary>The selected key (single mode) or a List of the selected keys (multiple mode); null when nothing is selected.</summary>
        public override object Value
        {
            get
            {
                var keys = _grid.SelectedKeys;
                if (keys.Count == 0) return null;
                return SelectionMode == GridLookupSelectionMode.Single ? keys[0] : (object)keys;
            }
            set
            {
                _grid.Selection.UnselectAll();
                if (value == null) return;
                if (!(value is string) && value is IEnumerable) foreach (var k in (IEnumerable)value) _grid.Selection.SelectRowByKey(k);
                else _grid.Selection.SelectRowByKey(value);
            }
        }

        public string Text
        {
            get
            {
                var keys = _grid.SelectedKeys;
                if (keys.Count == 0) return string.Empty;
                var format = string.IsNullOrEmpty(TextFormatString) ? "{0}" : TextFormatString;
                var fields = _grid.VisibleColumns.OfType<GridViewDataColumn>().Select(c => c.FieldName).ToArray();
                var texts = new List<string>();
                foreach (var key in keys)
                {
                    var values = fields.Length == 0 ? new object[] { key } : fields.Select(f => _grid.GetRowValuesByKeyValue(key, f)).ToArray();
                    try { texts.Add(string.Format(CultureInfo.CurrentCulture, format, values)); }
                    catch (FormatException) { texts.Add(Convert.ToString(key, CultureInfo.CurrentCulture)); }
                }
                return string.Join(MultiTextSeparator, texts);
            }
        }

        protected override string ClientTypeName { get { return "GridLookup"; } }

        protected override void AddClientConfig(IDictionary<string, object> config)
        {
            base.AddClientConfig(config);
            config["grid"] = _grid.ClientID;
            config["multiple"] = SelectionMode == GridLookupSelectionMode.Multiple;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(_grid)) Controls.Add(_grid);
            _grid.SettingsBehavior.AllowSelectByRowClick = true;
            if (SelectionMode == GridLookupSelectionMode.Single) _grid.SettingsBehavior.AllowSelectSingleRowOnly = true;
        }

        public override void DataBind() { EnsureChildControls(); _grid.DataBind(); }

        protected override bool LoadPostedValue(string postedValue, NameValueCollection postCollection) { return false; }

        protected override bool IsValueEmpty() { return _grid.SelectedKeys.Count == 0; }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-flex");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
            writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!IsClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.lookupToggle('" + ClientID + "')");
            writer.AddStyleAttribute("flex", "1 1 auto");
            if (!IsValid && !InvalidStyle.BackColor.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, System.Drawing.ColorTranslator.ToHtml(InvalidStyle.BackColor));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "▼");
            if (!IsClientEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "dxShim.lookupToggle('" + ClientID + "')");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_DDD");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxglDropDown");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "10001");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#fff");
            writer.AddStyleAttribute("border", "1px solid #888");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            _grid.RenderControl(writer);
            writer.RenderEndTag();
        }
    }
}
