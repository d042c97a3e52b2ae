using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ImageHandler
{
    //----------------------------------------------------------------------------------------
    //----Class ImgValidator  
    //----------------------------------------------------------------------------------------
    //
    //The ImageValidator http handler is set as the src of an Image tag. When it is called
    //this static class makes the validation Image, which is saved and outputted as .jpg
    //
    //Documentation on Writing The Handlers can be found here http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemwebihttphandlerclasstopic.asp
    //----------------------------------------------------------------------------------------

    public static class ImgValidator
    {
        #region properties

        private static string _mValue = "";
        //the property is set before calling the makeImageValidator method
        public static string Text
        {
            get
            {
                return _mValue;
            }
            set
            {
                _mValue = value;
            }
        }

        #endregion

        #region public methods

        //wrapper function
        public static System.Drawing.Bitmap makeImageValidator()
        {
            return makeImageValidator(_mValue);
        }

        public static System.Drawing.Bitmap makeImageValidator(string _Code)
        {
            Random rnd = new Random();
            int rcolor;
            int gcolor;
            int bcolor;
            int Height = 50;
            int Width = 125;
            int j = 0;
            int i = 0;

            Bitmap objBitmap = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            Graphics objGraphics = Graphics.FromImage(objBitmap);
            objGraphics.SmoothingMode = SmoothingMode.AntiAlias;

            //setting the background to Linerargradient brush 
            Pen penOutline;
            LinearGradientBrush LGBrush = new LinearGradientBrush(new Point(0, 0), new Point(Width, Height), Color.FromArgb(230, 255, 255, 240), Color.FromArgb(128, 128, 255, 255));

            //paint the bg
            objGraphics.FillRectangle(LGBrush, 0, 0, Width, Height);
            penOutline = new Pen(Color.White, 1);
            //draw a outline
            objGraphics.DrawRectangle(penOutline, 1, 1, Width - 3, Height - 3);

            //font of the Text String that i want to send to the browser
            Font objFontToPrint = new Font("Verdana", 25, FontStyle.Bold);

            //The Idea is to divide the image in to 25 Rectangles each of size 25X13 and fill then with random colors using a Linear Gradient brush.
            for (j = 0; j <= 4; j++)
            {
                for (i = 0; i <= 4; i++)
                {
                    //the color hues of the Gradient end are between 128-255
                    rcolor = rnd.Next(128, 255);
                    gcolor = rnd.Next(128, 255);
                    bcolor = rnd.Next(128, 255);
                    objGraphics.FillRectangle(new LinearGradientBrush(new Point(i * 25, (i * 25) + (j * 13)), new Point(25, 13), Color.FromArgb(rnd.Next(128), 0, 0, rnd.Next(128)), Color.FromArgb(255, rcolor, gcolor, bcolor)), i * 25, j * 13, 25, 13);
                }
            }

            //Drawing the Text using the DrawString method
            String cantPrint = (_Code ?? "").PadRight(4);
            objGraphics.DrawString(cantPrint.Substring(0, 1).ToString(), objFontToPrint, Brushes.Purple, new PointF(Convert.ToSingle(rnd.Next(0, 5)), Convert.ToSingle(rnd.Next(0, 7))));
            objGraphics.DrawString(cantPrint.Substring(1, 1).ToString(), objFontToPrint, Brushes.Purple, new PointF(Convert.ToSingle(rnd.Next(30, 35)), Convert.ToSingle(rnd.Next(0, 7))));
            objGraphics.DrawString(cantPrint.Substring(2, 1).ToString(), objFontToPrint, Brushes.Purple, new PointF(Convert.ToSingle(rnd.Next(52, 57)), Convert.ToSingle(rnd.Next(0, 7))));
            objGraphics.DrawString(cantPrint.Substring(3, 1).ToString(), objFontToPrint, Brushes.Purple, new PointF(Convert.ToSingle(rnd.Next(85, 90)), Convert.ToSingle(rnd.Next(0, 7))));

            objGraphics.Dispose();
            return objBitmap;
        }

        //This method will construct a string of 4 Letters that will be validated by the property validator.
        public static string makeStringValidation()
        {
            char cTmp;
            RandomNumberGenerator rng = RandomNumberGenerator.Create();
            byte[] rndBytes = new byte[4];

            string cWorkString = null;
            for (short i = 0; i < 4; i++)
            {
                rng.GetBytes(rndBytes);
                cTmp = Convert.ToChar(65 + (int)(BitConverter.ToUInt32(rndBytes, 0) % 25));
                cWorkString = cWorkString + cTmp.ToString();
            }

            cWorkString = cWorkString.Replace("W", "V");
            cWorkString = cWorkString.Replace("w", "v");
            cWorkString = cWorkString.Replace("m", "n");

            return cWorkString;
        }

        #endregion
    }
    //End Class ImgValidator  
}
