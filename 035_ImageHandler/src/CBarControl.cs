/*
 * Windows Forms control that shows the barcode for its Text. Assigning Text runs CBar.makeImage
 * and puts the bitmap into a picture box anchored to all four sides. The control itself is limited
 * to 450 by 50 pixels.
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
    [Description("CBAR generator")]
    [DesignerCategory("Behavior")]
    [DisplayName("CBAR")]
    public class CBarControl : System.Windows.Forms.UserControl
    {
        #region Variable Declaration

        private const string DEFAULTVALUE = "0";

        private System.ComponentModel.IContainer components;
        private PictureBox picCBAR;

        private string _mValue = DEFAULTVALUE;

        #endregion

        #region .ctor...

        public CBarControl()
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
            this.picCBAR = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCBAR)).BeginInit();
            this.SuspendLayout();
            // 
            // picCBAR
            // 
            this.picCBAR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picCBAR.Location = new System.Drawing.Point(0, 0);
            this.picCBAR.Name = "picCBAR";
            this.picCBAR.Size = new System.Drawing.Size(450, 50);
            this.picCBAR.TabIndex = 0;
            this.picCBAR.TabStop = false;
            // 
            // ucCBAR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picCBAR);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(450, 50);
            this.MinimumSize = new System.Drawing.Size(10, 50);
            this.Name = "ucCBAR";
            this.Size = new System.Drawing.Size(450, 50);
            ((System.ComponentModel.ISupportInitialize)(this.picCBAR)).EndInit();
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
            set
            {
                // The image is redrawn only when the value changes. Because _mValue starts as "0",
                // assigning "0" first leaves the picture box without an image.
                if (value != _mValue)
                {
                    // An empty string is stored and encoded as "0", since the encoder needs at
                    // least one digit to form a pair.
                    _mValue = value == string.Empty ? DEFAULTVALUE : value;
                    picCBAR.Image = (Image)CBar.makeImage(_mValue);
                }
            }
        }

    }
}
