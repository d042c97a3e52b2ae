/*
 * Shows an image built by ImageHandler.CBar.makeImage from the control's Text in a single
 * PictureBox that fills the control. Setting Text stores the value, with an empty string replaced
 * by "0", and rebuilds the image only when the value differs from the stored one. The control
 * keeps a fixed height of 50 and a width between 10 and 450.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ImageHandler
{
    [DefaultProperty("Text"), DesignerCategory("Behavior"), DefaultBindingProperty("Text"), DisplayName("CBAR"), Description("CBAR generator")]
    public class CBarControl : UserControl
    {
        #region ***Constructor PART***
        private const string DEFAULTVALUE = "0";

        public CBarControl()
        {
            this.InitializeComponent();
        }
        #endregion
        [System.ComponentModel.Bindable(true)]
        public override string Text
        {
            get { return _mValue; }
            set
            {
                // Compares before mapping, so setting "" while "0" is stored still stores "0"
                // again and rebuilds the image.
                if( value != this._mValue ) {
                    this._mValue = (value == string.Empty) ? DEFAULTVALUE : value;
                    this.picCBAR.Image = ImageHandler.CBar.makeImage(this._mValue);
                }
            }
        }

        /// <summary>
        /// Starts as "0" with no image, since makeImage runs only in the Text setter.
        /// </summary>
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

        private PictureBox picCBAR;
        private System.ComponentModel.IContainer components;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picCBAR = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCBAR)).BeginInit();
            this.SuspendLayout();

            this.picCBAR.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.picCBAR.Location = new System.Drawing.Point(0, 0);
            this.picCBAR.Name = "picCBAR";
            this.picCBAR.Size = new System.Drawing.Size(450, 50);
            this.picCBAR.TabIndex = 0;
            this.picCBAR.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(picCBAR);
            this.Margin = new Padding(0);
            //common maximum size of CBAR
            this.MaximumSize = new System.Drawing.Size(450, 50);
            this.MinimumSize = new System.Drawing.Size(10, 50);
            this.Name = "ucCBAR";
            this.Size = new System.Drawing.Size(450, 50);
            ((System.ComponentModel.ISupportInitialize)(this.picCBAR)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
