/*
 * Displays an image from ImageHandler.ImgValidator in a PictureBox fixed at 180 by 67, inside a
 * Panel of the same fixed size. Text is read-only here: it returns "0" and no image is shown until
 * New is called. Each New call produces a fresh string and image and copies the string into Text.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ImageHandler
{
    [DefaultProperty("Text"), DesignerCategory("Behavior"), DefaultBindingProperty("Text"), DisplayName("ImageV"), Description("Image validator"), DefaultEvent("New")]
    public class ImageValidatorControl : Panel 
    {
        #region ***Constructor PART***
        private const string DEFAULTVALUE = "0";

        public ImageValidatorControl()
        {
            this.InitializeComponent();
        }
        #endregion
        [System.ComponentModel.Bindable(true)]
        public override string Text
        {
            get { return _mValue; }
        }
        /// <summary>
        /// Assigns the new string to ImgValidator.Text before makeImageValidator is called.
        /// </summary>
        public void New()
        {
            ImgValidator.Text = ImgValidator.makeStringValidation();
            this.picImage.Image = ImageHandler.ImgValidator.makeImageValidator();
            // Reads the stored value back from ImgValidator.Text, so Text matches what
            // ImgValidator holds after this call.
            this._mValue = ImgValidator.Text;

        }

        private string _mValue = DEFAULTVALUE;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private PictureBox picImage;
        private System.ComponentModel.IContainer components;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();

            this.picImage.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Margin = new Padding(0);
            this.picImage.MaximumSize = new System.Drawing.Size(180, 67);
            this.picImage.MinimumSize = new System.Drawing.Size(180, 67);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(180, 67);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;

            this.Controls.Add(picImage);
            this.Margin = new Padding(0);
            //common maximum size
            this.MaximumSize = new System.Drawing.Size(180, 67);
            this.MinimumSize = new System.Drawing.Size(180, 67);
            this.Name = "ucImage";
            this.Size = new System.Drawing.Size(180, 67);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
