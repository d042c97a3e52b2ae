/*
 * Windows Forms panel, fixed at 180 by 67 pixels, that shows a validation picture. New asks
 * ImgValidator for a random four-letter string and stores it in ImgValidator's shared static Text.
 * It then draws that string and keeps a copy, which the read-only Text property returns.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using ImageHandler;

#endregion

namespace ImageHandler
{
    [DefaultBindingProperty("Text")]
    [DefaultProperty("Text")]
    [DefaultEvent("New")]
    [Description("Image validator")]
    [DesignerCategory("Behavior")]
    [DisplayName("ImageV")]
    public class ImageValidatorControl : System.Windows.Forms.Panel
    {
        #region Variable Declaration

        private const string DEFAULTVALUE = "0";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picImage;

        /// <summary>
        /// Text reports "0" until New has been called once.
        /// </summary>
        private string _mValue = DEFAULTVALUE;

        #endregion

        #region .ctor...

        public ImageValidatorControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Margin = new System.Windows.Forms.Padding(0);
            this.picImage.MaximumSize = new System.Drawing.Size(180, 67);
            this.picImage.MinimumSize = new System.Drawing.Size(180, 67);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(180, 67);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // ucImage
            // 
            this.Controls.Add(this.picImage);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(180, 67);
            this.MinimumSize = new System.Drawing.Size(180, 67);
            this.Name = "ucImage";
            this.Size = new System.Drawing.Size(180, 67);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        [Bindable(true)]
        public override string Text
        {
            get
            {
                return _mValue;
            }
        }

        public void New()
        {
            // Order matters here. The parameterless makeImageValidator draws whatever
            // ImgValidator.Text holds, so the new string must be stored there before the picture
            // is made and before it is copied into _mValue.
            ImgValidator.Text = ImgValidator.makeStringValidation();
            picImage.Image = (Image)ImgValidator.makeImageValidator();
            _mValue = ImgValidator.Text;
        }
    }
}
