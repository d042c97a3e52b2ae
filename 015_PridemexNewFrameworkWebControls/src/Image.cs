/*
 * Renders one clickable image that shows either a URL-based DevExpress ASPxImage or a byte-based
 * ASPxBinaryImage, chosen by ImageMode, plus a clear button, all inside a conditionally updated
 * UpdatePanel wrapped in a div. Public properties are passed to both image children after
 * EnsureChildControls, and those kept in ViewState survive postbacks. A client click posts back to
 * the UpdatePanel with an argument naming the clicked image. The panel's Load handler turns that
 * argument into the server-side Click event. The clear button empties both sources, and PreRender
 * settles which image is visible and whether the button shows.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    #region [ using ]
    using System;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxUploadControl;
    using System.Security;
    #endregion

    /// <summary>
    /// Classe de componente de controle customizado, que abriga um controle de imagem,
    /// esse controle possui a seguinte propriedade, ImageMode que modifica o 
    /// funcionamento, Binary para bytes ou File para File
    /// </summary>
    public class Image : WebControl
    {
        #region [ Declarations ]
        /// <summary>
        /// Hosts the images and the button through ImageTemplate, and is the postback target of the
        /// client click script set in OnInit.
        /// </summary>
        private UpdatePanel _uppImage;
        private ASPxImage _fileImage;
        private ASPxBinaryImage _binaryImage;
        private Button _btnClear;

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(EnumImageMode.File)]
        [Localizable(true)]
        public EnumImageMode ImageMode
        {
            // Mode is stored in ViewState so it survives postbacks; the DefaultValue attribute
            // only informs designers, and a fresh control returns whatever EnumHelper makes of the
            // missing entry.
            get { return EnumHelper.GetEnumByValue<EnumImageMode>(ViewState["ImageMode"]); }
            set
            {
                ViewState["ImageMode"] = value;
                // Visibility switches at once, and OnPreRender repeats it so the last mode set
                // before rendering wins.
                ChangeMode();
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue("")]
        [Localizable(true)]
        public override Unit Width
        {
            get { return base.Width; }
            set
            {
                base.Width = value;
                // The size is kept on the wrapper and copied onto both images, so switching
                // ImageMode keeps the same dimensions.
                SetWidth();
            }
        }

        [Bindable(true)]
        [Category("Behavior")]
        [Localizable(true)]
        public override Unit Height
        {
            get { return base.Height; }
            set
            {
                base.Height = value;
                SetHeight();
            }
        }

        public string ImageUrl
        {
            // Used only in File mode; reading or writing builds the children first so the field is
            // never null here.
            get { EnsureChildControls(); return _fileImage.ImageUrl; }
            set { EnsureChildControls(); _fileImage.ImageUrl = value; }
        }

        [Localizable(false)]
        public byte[] ImageBytes
        {
            // Bytes go straight to the binary child, which keeps them in its ViewState as
            // configured in CreateChildControls.
            get { EnsureChildControls(); return _binaryImage.ContentBytes; }
            set { EnsureChildControls(); _binaryImage.ContentBytes = value; }
        }

        public override string ToolTip
        {
            get { return base.ToolTip; }
            set
            {
                base.ToolTip = value;
                SetConfig();
            }
        }

        /// <summary>
        /// Indica se imagem esta vazia
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (ImageMode == EnumImageMode.Binary)
                {
                    // Only the source of the current mode counts: an ImageUrl left over while in
                    // Binary mode does not make the control non-empty.
                    return _binaryImage.ContentBytes.HasNotItems();
                }

                return _fileImage.ImageUrl.IsEmpty();
            }
        }

        /// <summary>
        /// Caminho da imagem para quando estiver vazia
        /// </summary>
        public string EmptyImageUrl
        {
            get { return ConvertHelper.ToString(ViewState["EmptyImageUrl"]); }
            set
            {
                EnsureChildControls();

                ViewState["EmptyImageUrl"] = value;

                // Both children get the same placeholder so it applies whichever mode is active.
                _binaryImage.EmptyImage.Url = value;
                _fileImage.EmptyImage.Url = value;
            }
        }

        /// <summary>
        /// Caminho da imagem para quando estiver carregando o conteúdo
        /// </summary>
        public string LoadingImageUrl
        {
            get { return ConvertHelper.ToString(ViewState["LoadingImageUrl"]); }
            set
            {
                EnsureChildControls();

                ViewState["LoadingImageUrl"] = value;

                _binaryImage.LoadingImageUrl = value;
                _fileImage.LoadingImageUrl = value;
            }
        }

        /// <summary>
        /// Indica se deve mostrar a imagem de Carregando
        /// </summary>
        [DefaultValue(false)]
        [Localizable(true)]
        public bool ShowLoadingImage
        {
            get { return ConvertHelper.ConvertTo(ViewState["ShowLoadingImage"], false); }
            set
            {
                EnsureChildControls();

                ViewState["ShowLoadingImage"] = value;

                _binaryImage.ShowLoadingImage = value;
                _fileImage.ShowLoadingImage = value;
            }
        }

        [DefaultValue(true)]
        [Localizable(true)]
        public bool ShowClearButton
        {
            // A missing ViewState entry falls back to true, matching the DefaultValue attribute.
            get { return ConvertHelper.ConvertTo(ViewState["ShowClearButton"], true); }
            set
            {
                ViewState["ShowClearButton"] = value;
                // Children must exist before ToggleClearButton touches _btnClear.
                EnsureChildControls();            
                ToggleClearButton();
            }
        }
        #endregion

        #region [ Constructor ]
        /// <summary>
        /// Construtor
        /// </summary>
        public Image()
        {
            // Outside design mode, setting LoadingImageUrl here calls EnsureChildControls, so the
            // children already exist when OnInit writes their client click scripts.
            if (!DesignMode)
            {
                LoadingImageUrl = ResourceHelper.GetImageResourceUrl(this, "loading.gif");
                ShowLoadingImage = false;
            }
        }
        #endregion

        #region [ Private Methods ]
        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from stacking a second wrapper and set of children.
            Controls.Clear();

            var divWrapper = HtmlHelper.Generic(HtmlTextWriterTag.Div, "class=Pridemex-Image-Wrapper");

            // ImageBinary
            _binaryImage = ControlHelper.Create<ASPxBinaryImage>("imgBinary");
            _binaryImage.ClientInstanceName = "imgBinary";
            _binaryImage.CssClass = "Pridemex-Image";
            // Keeps the bytes across postbacks, which IsEmpty and ToggleClearButton read after a
            // partial update.
            _binaryImage.StoreContentBytesInViewState = true;
            _binaryImage.ImageAlign = ImageAlign.Middle;
            _binaryImage.Cursor = "pointer";

            // ImageFile
            _fileImage = ControlHelper.Create<ASPxImage>("imgFile");
            _fileImage.ClientInstanceName = "imgFile";
            _fileImage.CssClass = "Pridemex-Image";
            _fileImage.ImageAlign = ImageAlign.Middle;
            _fileImage.Cursor = "pointer";

            // Botão Limpar
            _btnClear = ControlHelper.Create<Button>("btnClear");
            _btnClear.ClientInstanceName = "btnClear";
            _btnClear.CssClass = "Pridemex-Image-Clear";
            _btnClear.ImageUrl = ResourceHelper.GetImageResourceUrl(this, "ico-delete.png");
            // The server handler empties the image; the button sits inside the panel's template.
            _btnClear.Click += new EventHandler(_btnClear_Click);

            // UpdatePanel
            _uppImage = ControlHelper.Create<UpdatePanel>("uppImage");
            // Conditional mode refreshes this panel only on postbacks it triggers or an explicit
            // Update, such as the image click script aimed at it.
            _uppImage.UpdateMode = UpdatePanelUpdateMode.Conditional;
            _uppImage.Load += new EventHandler(uppImage_Load);
            // The template adds these already-built fields rather than new instances, so the
            // references held by this class are the ones rendered.
            _uppImage.ContentTemplate = new ImageTemplate(_fileImage, _binaryImage, _btnClear);

            // Div
            divWrapper.Controls.Add(_uppImage);
            Controls.Add(divWrapper);
            base.CreateChildControls();
        }
        protected override void OnPreRender(EventArgs e)
        {
            ResourceHelper.AddScriptResource(this, "image.js");
            // Re-applied here because ImageMode, ShowClearButton or Clear may have changed state
            // after the setters last ran.
            ChangeMode();
            ToggleClearButton();
            base.OnPreRender(e);
        }
        #endregion

        #region [ Methods ]
        private void ChangeMode()
        {
            EnsureChildControls();

            _binaryImage.Visible = ImageMode == EnumImageMode.Binary;
            _fileImage.Visible = ImageMode == EnumImageMode.File;
        }

        private void SetWidth()
        {
            EnsureChildControls();

            // Imagem
            _binaryImage.Width = Width;
            _fileImage.Width = Width;
        }

        private void SetHeight()
        {
            EnsureChildControls();

            // Imagem
            _binaryImage.Height = Height;
            _fileImage.Height = Height;
        }

        private void SetConfig()
        {
            EnsureChildControls();

            // Imagem
            _binaryImage.ToolTip = ToolTip;
            _fileImage.ToolTip = ToolTip;
        }

        private void ToggleClearButton()
        {
            // Example: with ShowClearButton true, in Binary mode with bytes loaded, the button
            // shows; after Clear empties the bytes it hides. This reads _btnClear directly, so
            // callers ensure the children exist first.
            _btnClear.Visible = ShowClearButton && !IsEmpty;
        }

        /// <summary>
        /// Limpa a imagem.
        /// </summary>
        public void Clear()
        {

            // Both sources are emptied regardless of ImageMode, so switching modes afterwards
            // still shows an empty image.
            _binaryImage.ContentBytes = null;
            _fileImage.ImageUrl = null;

            ToggleClearButton();
        }

        private void uppImage_Load(object sender, EventArgs e)
        {
            // Runs on every load of the panel, so the argument is checked instead of assuming a
            // click happened.
            var eventTarget = Page.GetEventArgument();

            var _FileClick = string.Format("{0}_Click", _fileImage.ClientID);
            var _BinaryClick = string.Format("{0}_Click", _binaryImage.ClientID);

            // Prefix match on the ClientID plus "_Click": for an image whose ClientID is
            // "x_imgFile", the script sends "x_imgFile_Click", which matches here. Without a
            // subscriber the event is skipped instead of being invoked on null.
            if ((eventTarget.StartsWith(_FileClick) || eventTarget.StartsWith(_BinaryClick)) && Click.IsNotNull())
            {
                Click(this, new System.EventArgs());
            }
        }
        #endregion

        #region [ Events ]

        /// <summary>
        /// Evento de clique na imagem
        /// </summary>
        public event EventHandler Click;

        protected override void OnInit(EventArgs e)
        {
            // Doubled braces escape the JavaScript body for string.Format, giving function(s, e) {
            // __doPostBack('panelId','imageId_Click'); }; targeting the UpdatePanel lets its Load
            // handler see the argument.
            _binaryImage.ClientSideEvents.Click = string.Format("function(s, e) {{ __doPostBack('{0}','{1}_Click'); }}", _uppImage.ClientID, _binaryImage.ClientID);
            _fileImage.ClientSideEvents.Click = string.Format("function(s, e) {{ __doPostBack('{0}','{1}_Click'); }}", _uppImage.ClientID, _fileImage.ClientID);

            // Hovering over the whole control calls the client functions mouseOver and mouseOut
            // with the clear button's client id.
            this.AddAttribute("onmouseover", string.Format("mouseOver('{0}');", _btnClear.ClientID));
            this.AddAttribute("onmouseout", string.Format("mouseOut('{0}');", _btnClear.ClientID));

            base.OnInit(e);
        }

        private void _btnClear_Click(object sender, System.EventArgs e)
        {
            Clear();
        }
        #endregion

        #region [ Class ImageTemplate ]
        /// <summary>
        /// Content template for the UpdatePanel that places the three controls it was given into
        /// the panel's container.
        /// </summary>
        private class ImageTemplate : ITemplate
        {
            private ASPxImage imgFile;
            private ASPxBinaryImage imgBinary;
            private Button btnClear;

            public ImageTemplate()
            { }

            public ImageTemplate(ASPxImage file, ASPxBinaryImage binary, Button clear)
            {
                this.imgBinary = binary;
                this.imgFile = file;
                this.btnClear = clear;
            }

            public void InstantiateIn(System.Web.UI.Control container)
            {
                // The order sets render order: the clear button comes before the file image and
                // the binary image in the markup.
                container.Controls.Add(this.btnClear);
                container.Controls.Add(this.imgFile);
                container.Controls.Add(this.imgBinary);
            }
        }
        #endregion
    }

    
}
