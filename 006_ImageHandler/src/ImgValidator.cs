/*
 * Generates a four-letter code with a cryptographic random generator and draws it on a 125 by 50
 * bitmap over a gradient background and a grid of random gradient tiles. Text and SimpleGradient
 * are static, so every caller in the process shares them. Drawing an empty code first generates
 * one and keeps it in Text.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace ImageHandler
{
    public static class ImgValidator
    {
        static string _mValue = "";
        static bool _mSimpleGradient = false;

        public static string Text
        {
            get { return _mValue; }
            set { _mValue = value; }
        }

        public static bool SimpleGradient
        {
            get { return _mSimpleGradient; }
            set { _mSimpleGradient = value; }
        }

        public static Bitmap makeImageValidator()
        {
            return makeImageValidator(_mValue);
        }

        public static Bitmap makeImageValidator(string _Code)
        {
            // Null or empty input makes a new code and also replaces the shared Text, so later
            // parameterless calls draw that same code.
            if (string.IsNullOrEmpty(_Code))
            {
                _mValue = makeStringValidation();
                _Code = _mValue;
            }

            Random rndCor = new Random();
            int Red = 0, Green = 0, Blue = 0;
            int altura = 50;
            int larguraImg = 125;

            Bitmap image = new Bitmap(larguraImg, altura, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(image);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            g.FillRectangle(
                new LinearGradientBrush(new Point(0, 0), new Point(larguraImg, altura),
                Color.FromArgb(230, 255, 255, 240), Color.FromArgb(128, 128, 255, 255)),
                0, 0, larguraImg, altura);

            g.DrawRectangle(Pens.White, 1, 1, larguraImg - 3, altura - 3);

            int w = 0;
            int h = 0;

            // Tiles are 25 by 13 pixels, so w = 2 and h = 3 fill the tile whose corner is at (50,
            // 39).
            for (h = 0; h < 5; h++)
            {
                for (w = 0; w < 5; w++)
                {
                    Red = rndCor.Next(128, 255);
                    Green = rndCor.Next(128, 255);
                    Blue = rndCor.Next(128, 255);
                    if (!_mSimpleGradient)
                    {
                        g.FillRectangle(
                            new LinearGradientBrush(new Point(w * 25, w * 25 + h * 13), new Point(25, 13),
                            Color.FromArgb(rndCor.Next(128), 0, 0, rndCor.Next(128)), Color.FromArgb(255, Red, Green, Blue)),
                            w * 25, h * 13, 25, 13);
                    }
                }
            }
            Font drawFont = new Font("Verdana", 25, FontStyle.Bold);
            string mStringValidation = _Code;
            // Each of the first four characters is drawn in its own band, at x from 0, 30, 52 or
            // 85 plus up to 4 pixels and y from 0 to 6. The code needs at least four characters,
            // or Substring throws.
            g.DrawString(mStringValidation.Substring(0, 1).ToString(), drawFont, Brushes.Purple, new PointF(rndCor.Next(0, 5), rndCor.Next(0, 7)));
            g.DrawString(mStringValidation.Substring(1, 1).ToString(), drawFont, Brushes.Purple, new PointF(rndCor.Next(30, 35), rndCor.Next(0, 7)));
            g.DrawString(mStringValidation.Substring(2, 1).ToString(), drawFont, Brushes.Purple, new PointF(rndCor.Next(52, 57), rndCor.Next(0, 7)));
            g.DrawString(mStringValidation.Substring(3, 1).ToString(), drawFont, Brushes.Purple, new PointF(rndCor.Next(85, 90), rndCor.Next(0, 7)));

            // Only the Graphics is released here, because the caller owns the returned bitmap and
            // disposes it, as the handler does after saving.
            g.Dispose();

            return image;
        }

        public static string makeStringValidation()
        {
            string mStringValidation = null;
            byte[] buffer = new byte[4];

            using (RandomNumberGenerator rndStr = RandomNumberGenerator.Create())
            {
                for (short n = 0; n < 4; n++)
                {
                    rndStr.GetBytes(buffer);
                    // Four random bytes become an unsigned integer, and modulo 25 gives 0 to 24,
                    // so the letter runs from 'A' (65) to 'Y' (89); for example, 1,000,003 % 25 =
                    // 3 gives 'D'.
                    char c = System.Convert.ToChar(65 + (int)(BitConverter.ToUInt32(buffer, 0) % 25));
                    mStringValidation += c.ToString();
                }
            }
            // Any 'W' becomes 'V', so the finished code never contains W.
            mStringValidation = mStringValidation.Replace("W", "V");
            mStringValidation = mStringValidation.Replace("w", "v");
            mStringValidation = mStringValidation.Replace("m", "n");
            return mStringValidation;
        }
    }
}
